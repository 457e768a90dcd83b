/*
 * A mutable X/Y pair; GetReflection reads X as azimuth and Y as altitude, both in degrees.
 */
namespace DllAccess
{
    public class DoublePoint
    {
        public double X { get; set; }
        public double Y { get; set; }
        public DoublePoint(double x, double y)
        {
            X = x;
            Y = y;
        }
    }
}
