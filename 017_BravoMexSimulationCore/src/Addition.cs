/*
 * Adds two double inputs into one output each time step, producing a sum only once both inputs
 * carry a new value for the current step.
 */
namespace BravoMex.Simulation.Core
{
	public class Addition : Component
	{
		public Port<double> Summand1, Summand2, Summe;

		public Addition(string name, SimulationInfo info) : base(name, info)
		{
			Summand1 = new Port<double>(this, "Summand 1", info, Contexts.Unspecific, PortClassification.Input);
			Summand2 = new Port<double>(this, "Summand 2", info, Contexts.Unspecific, PortClassification.Input);
			Summe = new Port<double>(this, "Sum", info, Contexts.Unspecific, PortClassification.Output);
		}

		public override SimulationStatus SimulateTimeStep(ref double? requestedStepSize, ref double? requestedNextStepSize)
		{
			// If either input lacks a new value, the step reports Waiting and leaves the sum unset
			// until a later call.
			if(!Summand1.NewValueAvailable || !Summand2.NewValueAvailable)
			{
				return SimulationStatus.Waiting;
			}

			Summe.NewValue = Summand1.NewValue + Summand2.NewValue;

			return SimulationStatus.Success;
		}
	}
}
