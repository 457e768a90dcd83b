/*
 * Emits the parameter array's values one per time step in order, cycling back to the first after
 * the last, regardless of simulation time.
 */
namespace BravoMex.Simulation.Core
{
	public class ArrayVorgabe : Component
	{
		public ParameterArray<double> Werte;
		public Port<double> wertOut;

		private int zaehler;

		public ArrayVorgabe(string name, SimulationInfo info) : base(name, info)
		{
			Werte = new ParameterArray<double>(this, "Werte", Contexts.Unspecific);
			wertOut = new Port<double>(this, "wertOut", info, Contexts.Unspecific, PortClassification.Output);
		}

		public override SimulationStatus SimulateTimeStep(ref double? requestedStepSize, ref double? requestedNextStepSize)
		{
			// With three values the outputs run through index 0, 1, 2, 0, 1.
			if(zaehler >= Werte.Value.Length)
			{
				zaehler = 0;
			}

			wertOut.NewValue = Werte.Value[zaehler];
			zaehler++;

			return SimulationStatus.Success;
		}
	}
}
