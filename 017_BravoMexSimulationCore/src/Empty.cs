/*
 * A component that does nothing: every time step it returns Waiting and leaves both requested step
 * sizes untouched.
 */
namespace BravoMex.Simulation.Core;

public class Empty : Component
{
	public Empty(string name, SimulationInfo info) : base(name, info)
	{

	}

	public override SimulationStatus SimulateTimeStep(ref double? requestedStepSize, ref double? requestedNextStepSize)
	{
		return SimulationStatus.Waiting;
	}
}
