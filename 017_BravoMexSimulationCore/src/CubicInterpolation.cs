/*
 * Builds a piecewise cubic curve through the given points and samples it into a 101-slot lookup
 * table. The constructor scales every x by _scale, sets each segment's cubic in
 * CalculateCoefficients, then FillTable evaluates those cubics, so it must run second.
 * GetTableValue reads the nearest slot, while InterpolateLinear works straight from the points.
 */
using System;

namespace BravoMex.Simulation.Core
{
    /// <summary>
    /// Piecewise cubic interpolation between interpolation points, with a precalculated table of 101 values
    /// </summary>
    internal class CubicInterpolation {
        private Polynom[] _polynoms;
        private double[] _xValues;
        private double[] _yValues;
        private int _scale;
        private int _count;
        private double _step;
        private double[] _table;

        public CubicInterpolation(double[] xValues, double[] yValues, int count, int scale) {
            this._table = new double[101];
            this._xValues = xValues;
            this._yValues = yValues;
            this._scale = scale;
            this._count = count;
            this._polynoms = new Polynom[count];
            for (int g = 0; g < (count - 1); g++) {
                this._polynoms[g] = new Polynom();
            }
            // The scaled last x is split into 100 steps, so slot 100 lands on the last point; e.g.
            // last x 10 with scale 1 gives step 0.1.
            this._step = (xValues[count - 1] * scale) / 100.0;
            this.CalculateCoefficients();
            this.FillTable();
        }

        public Polynom this[int index] {
            get { return this._polynoms[index]; }
            set { this._polynoms[index] = value; }
        }

        private void CalculateCoefficients() {
            for (int index = 0; index <= this._count - 2; index++) {
                double slope = (this._yValues[index + 1] - this._yValues[index]) / ((this._xValues[index + 1] * this._scale) - (this._xValues[index] * this._scale));
                double slopeBefore;
                // The first segment has no left neighbour, so 2*slope stands in, making m0 4/3 of
                // slope; the last segment uses its own slope on the right, so m1 equals slope.
                if (index == 0) {
                    slopeBefore = 2.0 * slope;
                }
                else {
                    slopeBefore = (this._yValues[index] - this._yValues[index - 1]) / ((this._xValues[index] * this._scale) - (this._xValues[index - 1] * this._scale));
                }
                double slopeAfter;
                if (index == (this._count - 2)) {
                    slopeAfter = slope;
                }
                else {
                    slopeAfter = (this._yValues[index + 2] - this._yValues[index + 1]) / ((this._xValues[index + 2] * this._scale) - (this._xValues[index + 1] * this._scale));
                }
                Polynom polynom = this[index];
                polynom.m0 = ((2.0 * slope) + slopeBefore) / 3.0;
                // End slopes are capped at twice and then floored at half the segment slope; e.g.
                // slope 1 with slopeBefore 4 gives 2, kept at the cap of 2.
                if (polynom.m0 > (2.0 * slope)) {
                    polynom.m0 = 2.0 * slope;
                }
                if (polynom.m0 < (0.5 * slope)) {
                    polynom.m0 = 0.5 * slope;
                }
                polynom.m1 = ((2.0 * slope) + slopeAfter) / 3.0;
                if (polynom.m1 > (2.0 * slope)) {
                    polynom.m1 = 2.0 * slope;
                }
                if (polynom.m1 < (0.5 * slope)) {
                    polynom.m1 = 0.5 * slope;
                }
                // Each segment is relative to its left point: x1 is its scaled width, y1 its rise,
                // and a t^3 + b t^2 + c t starts at 0 with slope m0 and reaches y1 with slope m1.
                polynom.x1 = (this._xValues[index + 1] * this._scale) - (this._xValues[index] * this._scale);
                polynom.y1 = this._yValues[index + 1] - this._yValues[index];
                polynom.c = polynom.m0;
                double denominator = Math.Pow(polynom.x1, 4.0);
                // numeratorA is a times x1^4; e.g. x1 = 1, y1 = 1, m0 = m1 = 1 gives a = 0, b = 0,
                // c = 1, a straight line.
                double numeratorA = (((polynom.m1 + polynom.m0) * polynom.x1) - (2.0 * polynom.y1)) * polynom.x1;
                double numeratorB = ((((-polynom.m0 * polynom.x1) + polynom.y1) * polynom.x1) - numeratorA) * polynom.x1;
                polynom.b = numeratorB / denominator;
                polynom.a = numeratorA / denominator;
                // The cubic at t = x1, which by construction equals y1.
                polynom.k = ((((polynom.a * polynom.x1) + polynom.b) * polynom.x1) + polynom.c) * polynom.x1;
            }
        }

        private void FillTable() {
            for (int index = 0; index <= this._count - 2; index++) {
                int steps;
                // Every segment but the last stops one step short so the next one writes the
                // shared slot; e.g. x = {0, 5, 10} fills slots 0..49, then 50..100.
                if (index == (this._count - 2)) {
                    steps = (int)Math.Round(((this._xValues[index + 1] * this._scale) - (this._xValues[index] * this._scale)) / this._step);
                }
                else {
                    steps = (int)Math.Round(((this._xValues[index + 1] * this._scale) - (this._xValues[index] * this._scale)) / this._step) - 1;
                }
                for (int n = 0; n <= steps; n++) {
                    double position = (this._xValues[index] * this._scale) + (n * this._step);
                    // Horner form at t = n*step, shifted by the segment's left y; the slot is the
                    // rounded absolute position over step.
                    this._table[(int)Math.Round(position / this._step)] = this._yValues[index] + (((((this[index].a * (n * this._step)) + this[index].b) * n * this._step) + this[index].c) * n * this._step);
                }
            }
        }

        public double GetTableValue(double x) {
            // x is in scaled units; e.g. step 0.1 and x 2.34 gives slot 23, and a slot outside
            // 0..100 returns -1.
            int slot = (int)Math.Round(x / this._step);
            if ((slot < 0) || (slot > 100)) {
                return -1.0;
            }
            return this._table[slot];
        }

        public double InterpolateLinear(double x) {
            int index = 0;
            // Stops at the first segment whose right end is at or above x, but never past the last
            // segment.
            while ((index < (this._count - 2)) && (x > (this._xValues[index + 1] * this._scale))) {
                index++;
            }
            // The interval is open on the left, so x at or below the first point, or beyond the
            // last, returns -1.
            if ((x > (this._xValues[index] * this._scale)) && (x <= (this._xValues[index + 1] * this._scale))) {
                return this._yValues[index] + (((x - (this._xValues[index] * this._scale)) * (this._yValues[index + 1] - this._yValues[index])) / ((this._xValues[index + 1] * this._scale) - (this._xValues[index] * this._scale)));
            }
            return -1.0;
        }
    }
}
