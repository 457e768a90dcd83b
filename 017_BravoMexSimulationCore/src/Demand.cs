using System;

namespace BravoMex.Simulation.Core
{
	public class Demand : Component
	{
		public ParameterArray<double> ZeitReihe;
		public ParameterArray<double> demand;

		public StateVariable<int> aktuellerIndex;

		public AveragePort demandOut;

		public Demand(string name, SimulationInfo info) : base(name, info)
		{
			ZeitReihe = new ParameterArray<double>(this, "timeSeries", Contexts.Time);
			demand = new ParameterArray<double>(this, "demand");
			aktuellerIndex = new StateVariable<int>(this, "aktuellerIndex", info);
			demandOut = new AveragePort(this, "AveragexOut", info, PortClassification.Output);
		}

		public override SimulationStatus SimulateTimeStep(ref double? requestedStepSize, ref double? requestedNextStepSize)
		{
			double currentTime = info.SimulationTime;
			double endTime = info.SimulationTime + info.StepSize;


			//Zeitschritt liegt vor der ersten Zeitreihe
			if(currentTime < ZeitReihe[0] && endTime <= ZeitReihe[0])
			{
				demandOut.NewValue = demand[0];
				return SimulationStatus.Success;
			}

			int aktuellerIndexErsterAlter = aktuellerIndex.Value;
			//nun sollte currenttime in [lastIndex, lastIndex +1]; ist aber nicht immer der Fall
			if(aktuellerIndex.Value + 1 == ZeitReihe.Value.Length)
			{
				demandOut.NewValue = demand[aktuellerIndex.Value];
				return SimulationStatus.Success;
			}

			int aktuellerIndexInEinemDavor = aktuellerIndex.Value;
			while(ZeitReihe[(aktuellerIndex.Value + 1)] < endTime)
			{
				aktuellerIndex.Value++;

				//break in case the time is larger than the last time step
				if(aktuellerIndex.Value + 1 == ZeitReihe.Value.Length)
				{
					break;
				}
			}

			if(aktuellerIndexErsterAlter == aktuellerIndex.Value)
			{
				demandOut.NewValue = demand[aktuellerIndex.Value];
				return SimulationStatus.Success;
			}
			// If the step spans more than one full interval, the index is restored and a shorter
			// step ending at the boundary after the next one is requested, so the step is retried without double
			// advancing.
			if(aktuellerIndex.Value > aktuellerIndexInEinemDavor + 1)
			{
				requestedStepSize = ZeitReihe[aktuellerIndexInEinemDavor + 2] - currentTime;
				aktuellerIndex.Value = aktuellerIndexErsterAlter;
				return SimulationStatus.RequestTimeStepReduction;
			}

			// Time-weighted average over the step: the partial first interval, any whole intervals
			// and the partial last interval, divided by the step size.
			double myävg = demand[aktuellerIndexErsterAlter] * Math.Abs(ZeitReihe[aktuellerIndexErsterAlter + 1] - currentTime);


			for(int i = aktuellerIndexErsterAlter + 1; i < aktuellerIndex.Value; i++)
			{
				myävg += demand[i] * Math.Abs(ZeitReihe[i + 1] - ZeitReihe[i]);
			}


			myävg += demand[aktuellerIndex.Value] * Math.Abs(endTime - ZeitReihe[aktuellerIndex.Value]);


			myävg = myävg / info.StepSize;

			demandOut.NewValue = myävg;


			//hier muss der nächste requestStepsize getestet werden
			if(aktuellerIndexInEinemDavor + 2 < ZeitReihe.Value.Length)
				requestedNextStepSize = ZeitReihe[aktuellerIndexInEinemDavor + 2] - ZeitReihe[aktuellerIndexInEinemDavor + 1];

			return SimulationStatus.Success;
		}

	}
}
