namespace QuareTix.GeoTSol.Deklarationen
{
    /// <summary>
    /// Herkunft einer Meldung. Validator ist derselbe Wert wie Validation, Simulation und
    /// PostSimulation derselbe wie GeneralSimulation, ProjectOrModel derselbe wie Model.
    /// </summary>
    public enum MessageSource
    {
        Unset,
        Model,
        ProjectOrModel = Model,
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
