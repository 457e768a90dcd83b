using System;

namespace BravoMex.Simulation.Core
{
    /// <summary>
    /// Logging switches of one run.
    /// </summary>
    public class SimulationLoggingInfo
    {
        /// <summary>Write a row after every step instead of every log interval.</summary>
        public bool LogAllTimes { get; set; }
        /// <summary>Log every port and state variable, whatever their own LogThis flag.</summary>
        public bool LogAllFields { get; set; }
        /// <summary>Write the result table to the result file; otherwise it is kept in memory.</summary>
        public bool LogToDisc { get; set; }
        public string IVLogDirectory { get; set; }
    }

    /// <summary>
    /// Shared view of the current simulation time for all components, ports and connections of a
    /// plant. Times are seconds from the start of the (non-leap) year.
    /// </summary>
    public class SimulationInfo
    {
        private const int SecondsPerDay = 86400;
        private static readonly int[] DaysPerMonth = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };

        public TimeController timeInfos;

        public SimulationInfo(SimulationLoggingInfo loggingInfo)
        {
            SimLoggingInfo = loggingInfo;
        }

        public SimulationLoggingInfo SimLoggingInfo { get; }

        public void SetTimeControler(TimeController timeController) { timeInfos = timeController; }

        public double SimulationTime => timeInfos.Time;
        public double StepSize => timeInfos.StepSize;
        public double EndOfTimeStep => timeInfos.EndOfStepTime;
        public double StartTime => timeInfos.StartTime;
        public double StopTime => timeInfos.StopTime;
        public double LogInterval => timeInfos.LogInterval;
        public double LogInterval2 => timeInfos.LogInterval2;

        /// <summary>Set from outside to end the run after the current step.</summary>
        public bool Stop { get; set; }
        /// <summary>Set from outside to hold the run after the current step.</summary>
        public bool Pause { get; set; }
        public bool SimulationStoppedByComponent { get; set; }

        /// <summary>Day of the year, 1..365, of a time in seconds; times wrap at the year's end.</summary>
        public int DayOfYear(double seconds)
        {
            double inYear = seconds % (365.0 * SecondsPerDay);
            if (inYear < 0) inYear += 365.0 * SecondsPerDay;
            return (int)(inYear / SecondsPerDay) + 1;
        }

        /// <summary>Month, 1..12, of a time in seconds.</summary>
        public int MonthOfYear(double seconds)
        {
            int day = DayOfYear(seconds);
            int month = 0;
            while (day > DaysPerMonth[month])
            {
                day -= DaysPerMonth[month];
                month++;
            }
            return month + 1;
        }
    }
}
