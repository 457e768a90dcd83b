/*
 * Climate scenarios and reanalysis sources, each with a display Description. None is first, so it
 * is the default value.
 */
using System.ComponentModel;

namespace DORLATRA.Shared.Types
{
    public enum FutureScenarios
    {
        [Description("None")]
        None,
        [Description("RPC 2.6")]
        Rcp26,
        [Description("RPC 4.5")]
        Rcp45,
        [Description("RPC 8.5")]
        Rcp85,
        [Description("Climate-fit.city RCP 4.5")]
        ClimateFitCityRCP45,
        [Description("Climate-fit.city RCP 8.5")]
        ClimateFitCityRCP85,
        [Description("ERA5")]
        ERA5,
        [Description("ERA5-Land")]
        ERA5Land,
        // names of the same values used by the climate program (008)
        ALL = None,
        /// <summary>
        /// Aliases share numbers, so ALL equals None and each HadGem2Es name equals its RCP
        /// counterpart.
        /// </summary>
        HadGem2Es_RCP26 = Rcp26,
        HadGem2Es_RCP45 = Rcp45,
        HadGem2Es_RCP85 = Rcp85
    };
}
