/*
 * Holds one sample as an X and Y angle pair; used by Utilities.GetHorizon for horizon points.
 */
namespace DllAccess.Calculations.Helpers
{
    public class HorizonPoint
    {
        public HorizonPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }

        public override string ToString()
        {
            // The "#" format rounds to whole numbers and prints a zero value as nothing.
            return $"{X:#}° / {Y:#}°";
        }
    }
}
