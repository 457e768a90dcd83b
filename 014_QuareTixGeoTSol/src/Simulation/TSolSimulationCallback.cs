namespace QuareTix.GeoTSol.Simulation {
    /// <summary>
    /// Repräsentiert den Fortschritt der Simulation
    /// </summary>
    /// <param name="day">Aktueller Tag</param>
    /// <returns>true, wenn die Simulation gestoppt werden soll</returns>
    public delegate bool TSolSimulationCallback( int day );
}
