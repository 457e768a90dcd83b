using System;
using System.Linq;

namespace BravoMex.Simulation.Core
{
    /// <summary>
    /// Class definition of a special vector for the simulation
    /// This vector deos extra things like linear interpolation
    /// </summary>
    public class Vektor
    {
        /// <summary>
        /// Width of the look-ahead window used by the two-argument CalculateY, in unscaled time
        /// units.
        /// </summary>
        private double _stepSize;
        /// <summary>
        /// Array of the X values of the interpolation points
        /// </summary>
        private double[] _XWerte;
        /// <summary>
        /// Arry with the Y values of the interpolation points
        /// </summary>
        private double[] _YWerte;
        /// <summary>
        /// Used, to convert X in a value for the time
        /// </summary>
        private double _zeitEinheit;
        /// <summary>
        /// Zählt das das letzte x des Lookups merkt und vergleicht
        /// die interpoliert
        /// </summary>
        private int _aenderungstest;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="Xwerte"></param>
        /// <param name="Ywerte"></param>
        /// <param name="ZeitEinheit"></param>
        /// <param name="StepSize"></param>
        public Vektor(double[] Xwerte, double[] Ywerte, double ZeitEinheit, double StepSize)
        {
            _stepSize = StepSize;
            _XWerte = Xwerte;
            _YWerte = Ywerte;
            _aenderungstest = 0;
            _zeitEinheit = ZeitEinheit;
        }

        /// <summary>
        /// Calculates the index of the last X-value not greater than xtemp
        /// </summary>
        /// <param name="xtemp">X for which the lookup is wanted</param>
        /// <param name="aindex">the last used index, where the search starts</param>
        /// <returns></returns>
        private int Lookup(double xtemp, int aindex)
        {
            //Find the last X-value not greater than xtemp
            int n = aindex;
            // Values below the first X clamp to index 0, and values above the last X clamp to the
            // last index.
            if (xtemp < _XWerte[0])
                return 0;
            if (xtemp > _XWerte[_XWerte.Length - 1])
                return _XWerte.Length - 1; //Underflow / Overflow
            // The search starts at the previous result, so calls with increasing x only walk
            // forward a few entries.
            if (xtemp > _XWerte[n])
            {
                while (xtemp >= _XWerte[n + 1])
                {
                    n++;
                    if (n == _XWerte.Length - 1)
                        break;
                }
            }
            else
            {
                while (xtemp < _XWerte[n])
                    n--;
            }
            return n;
        }
        /// <summary>
        /// Calculates the time from x_ to the last X-value of the vector
        /// </summary>
        /// <param name="x_">Time for extrapoltaion-base</param>
        /// <param name="tol">counted time - simmulatetime</param>
        /// <returns>the time up to the last X-value</returns>
        public double NextX(double x_, double tol)
        {
            double xtemp = x_ / _zeitEinheit;
            // Dividing by the time unit turns simulation time into the units of the X array.
            // Example: x_ = 3600 with a unit of 60 gives 60.
            _aenderungstest = Lookup(xtemp, _aenderungstest);
            int next = _aenderungstest;
            // This always ends at the last index, so the result is the remaining time up to the
            // final X.
            while (next != _YWerte.Length - 1)
            {
                next++;
            }

            return (_XWerte[next] - xtemp) * _zeitEinheit;

        }
        /// <summary>
        /// Calculates the y-value for a given x-value without interpolation
        /// </summary>
        /// <param name="x_">X-value for y-value</param>
        /// <returns>Y-value out of the array</returns>
        public double CalculateY(double x_)
        {
            double xtemp = x_ / _zeitEinheit;
            // The value is a step: it holds the Y of the last point not after x until the next
            // point is reached.
            _aenderungstest = Lookup(xtemp, _aenderungstest);
            return _YWerte[_aenderungstest];

        }
        /// <summary>
        /// Calculates a Y-value for a given X-value with linear interpolation
        /// </summary>
        /// <param name="x_">X-value</param>
        /// <returns>Y.value</returns>
        public double CalculateY(double x_, double Stepsize)
        {
            double xtemp = x_ / _zeitEinheit;
            _aenderungstest = Lookup(xtemp, _aenderungstest);
            // At or before the first point, no averaging is done.
            if (_aenderungstest == 0)
                return _YWerte[_aenderungstest];
            // The index at x + stepSize decides whether a breakpoint falls inside the window [x, x
            // + stepSize].
            int _aenderungstest2 = Lookup(xtemp + _stepSize / _zeitEinheit, _aenderungstest);
            if (_aenderungstest2 == _aenderungstest)
                return _YWerte[_aenderungstest];
            // The two Y values are weighted by how much of the window lies on each side of the
            // breakpoint. Example: a window of 1, with the breakpoint 0.25 past x, gives 0.25*Y0 +
            // 0.75*Y1.
            return (((xtemp + _stepSize / _zeitEinheit - _XWerte[_aenderungstest2]) * _YWerte[_aenderungstest2] +
                ((_XWerte[_aenderungstest2] - xtemp) * _YWerte[_aenderungstest])) / (_stepSize / _zeitEinheit));
        }
        /// <summary>
        /// Lineare interpolation
        /// </summary>
        /// <param name="x_"></param>
        /// <returns></returns>
        public double CalculateY_lin(double x_)
        {
            double xtemp = x_ / _zeitEinheit;
            _aenderungstest = Lookup(xtemp, _aenderungstest);
            // At or beyond the last point there is no following segment, so the last Y is held.
            if (_aenderungstest >= _XWerte.Length - 1)
                return _YWerte[_aenderungstest];
            // Offset into the segment that starts at the looked-up index, in X units.
            double a = xtemp - _XWerte[_aenderungstest];
            return _YWerte[_aenderungstest] + (a) *
                ((_YWerte[_aenderungstest + 1] - _YWerte[_aenderungstest]) / (_XWerte[_aenderungstest + 1] - _XWerte[_aenderungstest]));
        }
    }
}
