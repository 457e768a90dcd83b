namespace QuareTix.GeoTSol.Models
{
    /// <summary>
    /// Numbering skips 0 and 2, so default(WpBetriebsweise) matches no named member.
    /// </summary>
    public enum WpBetriebsweise
    {
        Monovalent = 1,
        MonoenergetischParallel = 3,
        MonoenergetischAlternativ = 4,
        MonoenergetischTeilparallel = 5,
        BivalentParallel = 6,
        BivalentAlternativ = 7,
        BivalentTeilparallel = 8,
    }
}
