namespace QuareTix.GeoTSol {
    /// <summary>
    /// Reaktion auf Geschwindigkeitseinstellung der Zeitleiste
    /// </summary>
    /// <param name="sender">Zeitleiste</param>
    /// <param name="startTime">Startzeit des Intervalls</param>
    public delegate void TimelineEventHandler( object sender, int startTime );
}
