using System.Collections.Generic;
using System.Globalization;
using BravoMex.Simulation.Core;

namespace BravoMex.PV.Main
{
    /// <summary>Times in seconds used for the simulation settings.</summary>
    public enum SimTimes
    {
        Beginn0 = 0,
        EineStunde = 3600,
        EinJahr = 31536000
    }

    /// <summary>
    /// Settings of a run (seconds): smallest step, coarse log interval (0 = none), log interval,
    /// start and stop, and whether every step is logged. The largest step is the log interval.
    /// </summary>
    public class SimulationInfos : ISimulationInfos
    {
        public SimulationInfos(double minimalTimeStep, double logInterval2, double logInterval, double startTime, double stopTime, bool logAllTimes)
        {
            this.minimalTimeStep = minimalTimeStep;
            this.logInterval2 = logInterval2;
            this.logInterval = logInterval;
            this.startTime = startTime;
            this.stopTime = stopTime;
            Options[SimulationInfoOption.LOG_ALL_TIMES] = logAllTimes.ToString(CultureInfo.InvariantCulture);
            Options[SimulationInfoOption.LOG_TO_DISC] = false.ToString(CultureInfo.InvariantCulture);
        }

        public double startTime { get; }
        public double stopTime { get; }
        public double logInterval { get; }
        public double logInterval2 { get; }
        public double? minimalTimeStep { get; }
        public double? maximalTimeStep => null;
        public Dictionary<SimulationInfoOption, string> Options { get; } = new Dictionary<SimulationInfoOption, string>();

        internal TimeController CreateTimeController()
        {
            return new TimeController(startTime, stopTime, logInterval, minimalTimeStep ?? 1.0, maximalTimeStep ?? logInterval, logInterval2);
        }
    }
}
