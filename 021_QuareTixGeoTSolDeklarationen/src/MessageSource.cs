namespace QuareTix.GeoTSol.Deklarationen
{
    /// <summary>
    /// Herkunft einer Meldung. Validator ist derselbe Wert wie Validation, Simulation und
    /// PostSimulation derselbe wie GeneralSimulation, ProjectOrModel und Unset derselbe wie Model
    /// (die Prüfungen des Modells lassen die Herkunft offen; das Hauptfenster ersetzt sie als die des Modells).
    /// </summary>
    public enum MessageSource
    {
        Model,
        ProjectOrModel = Model,
        Unset = Model,
        Validation,
        Validator = Validation,
        GeneralSimulation,
        Simulation = GeneralSimulation,
        PostSimulation = GeneralSimulation,
        UI,
        GuiOnly,
        All,
        Inbetriebnahme,
        CoolingParameterView
    }
}
