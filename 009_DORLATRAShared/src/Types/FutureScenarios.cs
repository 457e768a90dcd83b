using System.ComponentModel;

namespace DORLATRA.Shared.Types
{
    /// <summary>
    /// None comes first, so the default value 0 means no scenario. Each Description is the label
    /// shown to users.
    /// </summary>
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
        ClimateFitCityRCP85
    };
}
