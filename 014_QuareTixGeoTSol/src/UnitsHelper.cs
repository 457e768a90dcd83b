namespace QuareTix.GeoTSol
{
    /// <summary>
    /// Unit labels of the heat-pump test points, whose powers are shown in kW.
    /// </summary>
    internal static class UnitsHelper
    {
        public const string HeatingLoad = "kW";

        public const string Power = "kW";
    }
}
