using System;
using System.Collections.Generic;
using System.Linq;

namespace BravoMex.Simulation.Core
{
    /// <summary>
    /// Coefficients of one segment of CubicInterpolation: y(x) = y0 + ((a·x + b)·x + c)·x on
    /// [0, x1], with the end slopes m0, m1, the rise y1 and the end value k.
    /// </summary>
    public class Polynom
    {
        public double a, b, c, k, m0, m1, x1, y1;
    }

    /// <summary>
    /// Step function: ordinate[i] holds from abscissa[i] up to abscissa[i + 1]; the last value
    /// holds to the end, before the first abscissa the function is 0. Integrals are exact sums of
    /// the rectangles. A second ordinate series can be integrated alongside (SetOrdinates).
    /// </summary>
    public class PiecewiseConstantFunction
    {
        private readonly string name;
        private double[] abscissa;
        private double[] ordinate;
        private double[] ordinate2;

        public PiecewiseConstantFunction(string name, int count)
        {
            this.name = name;
            abscissa = new double[count];
            ordinate = new double[count];
            ordinate2 = new double[count];
        }

        /// <summary>Index of the interval holding the lower bound of the last integral.</summary>
        public int IdxLow { get; private set; }

        public void SetAbscissa(int[] values) { abscissa = values.Select(v => (double)v).ToArray(); }
        public void SetAbscissa(double[] values) { abscissa = (double[])values.Clone(); }
        public void SetOrdinate(double[] values) { ordinate = values; }

        public void SetOrdinates(double[] values, double[] values2)
        {
            ordinate = values;
            ordinate2 = values2;
        }

        public double GetIntegral(double lower, double upper) { return Integrate(ordinate, lower, upper); }

        public void GetIntegrals(double lower, double upper, ref double integral, ref double integral2)
        {
            integral = Integrate(ordinate, lower, upper);
            integral2 = Integrate(ordinate2, lower, upper);
        }

        private double Integrate(double[] values, double lower, double upper)
        {
            int n = abscissa.Length;
            IdxLow = Math.Max(0, Array.BinarySearch(abscissa, lower) is int i && i >= 0 ? i : ~i - 1);
            double sum = 0;
            for (int j = IdxLow; j < n; j++)
            {
                double from = Math.Max(lower, abscissa[j]);
                double to = Math.Min(upper, j + 1 < n ? abscissa[j + 1] : double.PositiveInfinity);
                if (from >= upper) break;
                if (to > from) sum += values[j] * (to - from);
            }
            return sum;
        }

        public override string ToString() { return name; }
    }

    /// <summary>
    /// Ring buffer of the last Capacity values; older values are overwritten.
    /// </summary>
    public class CircularBuffer<T>
    {
        private readonly T[] buffer;
        private int next;
        private int count;

        public CircularBuffer(int capacity) { buffer = new T[Math.Max(1, capacity)]; }

        public void Add(T value)
        {
            buffer[next] = value;
            next = (next + 1) % buffer.Length;
            count = Math.Min(count + 1, buffer.Length);
        }

        /// <summary>The stored values, oldest first.</summary>
        public IEnumerable<T> Latest()
        {
            int start = (next - count + buffer.Length) % buffer.Length;
            for (int i = 0; i < count; i++)
                yield return buffer[(start + i) % buffer.Length];
        }
    }
}

namespace BravoMex.Simulation.Core
{
    /// <summary>
    /// Straight lines between the points (xWerte ascending); outside the points the end values
    /// hold.
    /// </summary>
    public class LinearInterpolation
    {
        public double[] xWerte;
        public double[] yWerte;

        public LinearInterpolation(double[] xWerte, double[] yWerte)
        {
            this.xWerte = xWerte;
            this.yWerte = yWerte;
        }

        public double GetY(double x)
        {
            int n = xWerte.Length;
            if (x <= xWerte[0]) return yWerte[0];
            if (x >= xWerte[n - 1]) return yWerte[n - 1];
            int i = System.Array.BinarySearch(xWerte, x);
            if (i >= 0) return yWerte[i];
            i = ~i;
            return yWerte[i - 1] + (x - xWerte[i - 1]) / (xWerte[i] - xWerte[i - 1]) * (yWerte[i] - yWerte[i - 1]);
        }
    }
}
