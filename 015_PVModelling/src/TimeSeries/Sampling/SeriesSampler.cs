/*
 * Builds one year of solar records at a fixed step by calling the derived class's BuildSample for
 * each consecutive window, starting at second 0.
 */
using System.Collections.Generic;

namespace TimeSeries.Sampling
{
    internal abstract class SeriesSampler
    {
        protected abstract SolarData.SolarRecord BuildSample(double start, double duration);

        public List<SolarData.SolarRecord> GetHourlySamples()
        {
            var samples = new List<SolarData.SolarRecord>();
            var step = (double)3600;
            // Both 8760 hours and 525600 minutes below cover 365 days of 24 hours, with no leap
            // day.
            for (var hour = 0; hour < 8760; hour++)
            {
                var start = hour * step;
                samples.Add(BuildSample(start, step));
            }

            return samples;
        }

        public List<SolarData.SolarRecord> GetMinuteSamples()
        {
            var samples = new List<SolarData.SolarRecord>();
            var start = (double)0;
            var step = (double)60;
            for (var minute = 0; minute < 525600; minute++)
            {
                start = (minute * step);
                samples.Add(BuildSample(start, step));
            }

            return samples;
        }
    }
}
