/*
 * Divides one double input by another each time step once both have new values, and outputs NaN
 * whenever the divisor is zero, whatever the dividend.
 */
namespace BravoMex.Simulation.Core
{
	public class Division : Component
	{
		public Port<double> Dividend, Divisor, Quotient;

		public Division(string name, SimulationInfo info) : base(name, info)
		{
			Dividend = new Port<double>(this, "Dividend", info, Contexts.Unspecific, PortClassification.Input);
			Divisor = new Port<double>(this, "Divisor", info, Contexts.Unspecific, PortClassification.Input);
			Quotient = new Port<double>(this, "Quotient", info, Contexts.Unspecific, PortClassification.Output);
		}

		public override SimulationStatus SimulateTimeStep(ref double? requestedStepSize, ref double? requestedNextStepSize)
		{
			if(!Dividend.NewValueAvailable || !Divisor.NewValueAvailable)
			{
				return SimulationStatus.Waiting;
			}

			// Only an exact zero takes this branch, so 1 divided by 1e-300 still yields 1e300.
			if(Divisor.NewValue == 0)
			{
				Quotient.NewValue = double.NaN;
			}
			else
			{
				Quotient.NewValue = Dividend.NewValue / Divisor.NewValue;
			}


			return SimulationStatus.Success;
		}
	}
}
