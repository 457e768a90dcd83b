namespace QuareTix.GeoTSol.Database.Settings
{
    /// <summary>
    /// Time constants of the result series (seconds).
    /// </summary>
    internal static class Const
    {
        public const int SEC_PER_WEEK = 7 * 24 * 3600;
    }
}
