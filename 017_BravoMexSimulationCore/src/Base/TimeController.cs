using System;
using System.Globalization;

namespace BravoMex.Simulation.Core
{
    /// <summary>
    /// Simulation clock: current time, step size and the limits for changing it. A step runs from
    /// Time to EndOfStepTime; steps are cut so that they end on every log point and at StopTime.
    /// </summary>
    public class TimeController
    {
        private bool startTimeReached;

        public TimeController(double startTime, double stopTime, double logInterval, double logInterval2)
            : this(startTime, stopTime, logInterval, 1.0, logInterval, logInterval2)
        {
        }

        public TimeController(double startTime, double stopTime, double logInterval, double minStepSize, double maxStepSize, double logInterval2)
        {
            StartTime = startTime;
            StopTime = stopTime;
            LogInterval = logInterval;
            LogInterval2 = logInterval2;
            MinStepSize = minStepSize;
            MaxStepSize = maxStepSize;
        }

        public double Time { get; private set; }
        public double StepSize { get; private set; }
        public double EndOfStepTime => Time + StepSize;
        public double StartTime { get; }
        public double StopTime { get; }
        public double LogInterval { get; }
        public double LogInterval2 { get; }
        public double MinStepSize { get; }
        public double MaxStepSize { get; }
        public bool CanReduceStepSize => StepSize > MinStepSize;

        public void Initialise()
        {
            Time = StartTime;
            startTimeReached = false;
            StepSize = Limit(MaxStepSize);
        }

        public bool BeforeEndOfStep(double time) { return time < EndOfStepTime; }

        public void TimePlusOneTimeStep() { Time = EndOfStepTime; }

        public void StartTimeReached() { startTimeReached = true; }

        /// <summary>Halves the step, not below the minimum.</summary>
        public void ReduceStepSize() { StepSize = Math.Max(MinStepSize, StepSize / 2); }

        /// <summary>Takes the step a component asked for, not below the minimum and never larger.</summary>
        public void ReduceStepSize(double requestedStepSize)
        {
            StepSize = Math.Max(MinStepSize, Math.Min(StepSize, requestedStepSize));
        }

        public void RaiseStepSize(double stepSize) { StepSize = Limit(stepSize); }

        public void RaiseStepSize(out double? nextLogStep, double stepSize)
        {
            StepSize = Limit(stepSize);
            nextLogStep = null;
        }

        public string Logging() { return Time.ToString(CultureInfo.InvariantCulture); }

        public string Logging3600() { return Logging(); }

        /// <summary>
        /// Caps a step at the maximum, at the next log point and at the stop time. For example at
        /// 1800 s with a log interval of 3600 s a wish of 3600 s becomes 1800 s.
        /// </summary>
        private double Limit(double stepSize)
        {
            double step = Math.Min(Math.Max(stepSize, MinStepSize), MaxStepSize);
            if (LogInterval > 0 && Time >= StartTime)
            {
                double sinceStart = Time - StartTime;
                double nextLog = StartTime + (Math.Floor(sinceStart / LogInterval) + 1) * LogInterval;
                step = Math.Min(step, nextLog - Time);
            }
            return Math.Min(step, StopTime - Time);
        }
    }
}
