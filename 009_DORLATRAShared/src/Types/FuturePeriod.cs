/*
 * Future time windows, each carrying its year range as a Description attribute for display.
 */
using System.ComponentModel;

namespace DORLATRA.Shared.Types
{
    public enum FuturePeriod
    {
        [Description("2021-2040")]
        From2021To2040,
        [Description("2046-2065")]
        From2046To2065,
        [Description("2071-2090")]
        From2071To2090
    };
}
