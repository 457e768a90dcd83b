namespace BravoMex.Simulation.Core
{
    /// <summary>
    /// Kopiert einen über Parameter fest vorgegebenen Wert auf den Ausgang.
    /// </summary>
    public class KonstanteVorgabe : Component
    {
        public Parameter<double> wert;
        /// <summary>
        /// Ausgang für die Übergabe des Wertes
        /// </summary>
        public Port<double> wertOut;

        public KonstanteVorgabe(string name, SimulationInfo info) : base(name, info)
        {
            wert = new Parameter<double> (this, nameof(wert), Contexts.Unspecific);
            wertOut = new Port<double> (this, nameof(wertOut), info, Contexts.Unspecific, PortClassification.Output);
        }

        public override SimulationStatus SimulateTimeStep(ref double? requestedStepSize, ref double? requestedNextStepSize)
        {
            // There are no inputs to wait for, so the parameter value is written and Success is
            // returned on every step.
            wertOut.NewValue = wert.Value;

            return SimulationStatus.Success;
        }
    }
}
