using System;

namespace PVModelling.DiffuseModel.data
{
    /// <summary>
    /// A fixed chain of 8760 uniform random numbers in [0, 1) (one per hour of the year), so that
    /// ModelParameter.GetMarkov(true) gives the same values on every run.
    /// </summary>
    internal static class PredefinedRandomChain
    {
        public static readonly double[] Values = Create(8760, 8760);

        private static double[] Create(int count, int seed)
        {
            var random = new Random(seed);
            var values = new double[count];
            for (var i = 0; i < count; i++)
            {
                values[i] = random.NextDouble();
            }

            return values;
        }
    }
}
