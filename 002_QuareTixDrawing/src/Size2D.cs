/*
 * A width and height pair with init-only properties, conversions to and from System.Drawing Size
 * and SizeF, and component-wise arithmetic, including operators that mix in Point2D. Aspect is
 * Height divided by Width, with 0 when Width is not positive, so 800×600 gives 0.75. Camera scales
 * the vertical field by this value.
 */
using System;

namespace QuareTix.Drawing
{
    /// <summary>
    /// Eine zweidimensionale Größe.
    /// </summary>
    public struct Size2D
    {
        /// <summary>
        /// Neue Größe aus Breite und Höhe.
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public Size2D(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public static Size2D Null => new Size2D(0, 0);

        /// <summary>
        /// Wahr, falls Breite und Höhe Null sind.
        /// </summary>
        public bool IsZero => ((Width == 0) && (Height == 0));

        public double Width { get; init; }
        public double Height { get; init; }

        /// <summary>
        /// Aspect-Ratio (Seitenverhältnis).
        /// </summary>
        public double Aspect => (Width > 0) ? Height / Width : 0;

        /// <summary>
        /// Ascii-Ausgabe
        /// </summary>
        /// <returns></returns>
        public override string ToString() { return (ToString(1)); }

        /// <summary>
        /// Ascii-Ausgabe, die Zahl der Stellen nach dem Komma bestimmt man in stellen.
        /// </summary>
        /// <param name="stellen"></param>
        /// <returns></returns>
        public string ToString(int stellen)
        {
            // "F" with stellen decimals, formatted in the current culture. For example,
            // ToString(1) on 800×600 gives "800.0 / 600.0" with a dot as separator.
            string pattern = $"F{stellen}";
            return (Width.ToString(pattern) + " / " + Height.ToString(pattern));
        }

        public static explicit operator Size2D(System.Drawing.Size size)
        {
            return new Size2D(size.Width, size.Height);
        }

        public static explicit operator System.Drawing.Size(Size2D size)
        {
            // Math.Round rounds half to even, so 2.5 → 2 and 3.5 → 4, before the cast to int.
            return new System.Drawing.Size((int) Math.Round(size.Width), (int) Math.Round(size.Height));
        }

        public static explicit operator Size2D(System.Drawing.SizeF size)
        {
            return new Size2D(size.Width, size.Height);
        }

        public static explicit operator System.Drawing.SizeF(Size2D size)
        {
            // Keeps fractions, within single precision.
            return new System.Drawing.SizeF((float) size.Width, (float) size.Height);
        }

        /// <summary>
        /// No clamping is applied, so subtraction can produce negative sizes.
        /// </summary>
        public static Size2D operator +(Size2D left, Size2D right) { return (new Size2D(left.Width + right.Width, left.Height + right.Height)); }

        public static Size2D operator -(Size2D left, Size2D right) { return (new Size2D(left.Width - right.Width, left.Height - right.Height)); }

        /// <summary>
        /// Component-wise, e.g. (2,3) * (10,20) gives (20,60).
        /// </summary>
        public static Point2D operator *(Point2D left, Size2D right) { return (new Point2D(left.X * right.Width, left.Y * right.Height)); }
        /// <summary>
        /// There is no zero guard, unlike Point2D / double, so a zero width gives Infinity or NaN
        /// under double arithmetic.
        /// </summary>
        public static Point2D operator /(Point2D left, Size2D right) { return (new Point2D(left.X / right.Width, left.Y / right.Height)); }
        public static Point2D operator -(Point2D left, Size2D right) { return (new Point2D(left.X - right.Width, left.Y - right.Height)); }

        /// <summary>
        /// A component-wise product, not an area.
        /// </summary>
        public static Size2D operator *(Size2D left, Size2D right) { return (new Size2D(left.Width * right.Width, left.Height * right.Height)); }
        public static Size2D operator *(Size2D left, double right) { return (new Size2D(left.Width * right, left.Height * right)); }
    }
}
