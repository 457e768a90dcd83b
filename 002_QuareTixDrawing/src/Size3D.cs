/*
 * An immutable three-component size. Multiplication is component-wise with another size or uniform
 * with a scalar, e.g. (1,2,3) * 2 = (2,4,6).
 */
namespace QuareTix.Drawing
{
    public readonly struct Size3D
    {
        public readonly double CX;
        public readonly double CY;
        public readonly double CZ;

        public Size3D(double cx, double cy, double cz)
        {
            CX = cx;
            CY = cy;
            CZ = cz;
        }

        public static Size3D operator *(Size3D s1, Size3D s2) => new Size3D(s1.CX * s2.CX, s1.CY * s2.CY, s1.CZ * s2.CZ);
        public static Size3D operator *(Size3D s, double f) => new Size3D(s.CX * f, s.CY * f, s.CZ * f);
    }
}
