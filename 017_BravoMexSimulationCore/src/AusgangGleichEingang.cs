/*
 * Copies its double input unchanged to its output each time step, but only once the input has a
 * new value.
 */
namespace BravoMex.Simulation.Core
{
	public class AusgangGleichEingang : Component
	{
		public Port<double> wertIn;

		public Port<double> wertOut;

		public AusgangGleichEingang(string name, SimulationInfo info) : base(name, info)
		{
			wertIn = new Port<double>(this, "wertIn", info, Contexts.Unspecific, PortClassification.Input);
			wertOut = new Port<double>(this, "wertOut", info, Contexts.Unspecific, PortClassification.Output);
		}

		public override SimulationStatus SimulateTimeStep(ref double? requestedStepSize, ref double? requestedNextStepSize)
		{
			// Returning Waiting leaves the output without a new value until the input provides
			// one.
			if(!wertIn.NewValueAvailable) return SimulationStatus.Waiting;
			wertOut.NewValue = wertIn.NewValue;
			return SimulationStatus.Success;
		}
	}
}
