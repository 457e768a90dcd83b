namespace QuareTix.GeoTSol {
    /// <summary>
    /// Seitenänderungsdelegat
    /// </summary>
    /// <param name="pagePosition">Position der Seite</param>
    public delegate void PageSelectedEventHandler( int pagePosition );
}
