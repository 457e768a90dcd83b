/*
 * Pairs a resolution with a bitmap of that size, rounded to whole pixels.
 */
using System.Drawing;

namespace QuareTix.Drawing
{
    public class Film
    {
        public Bitmap Image { get; }
        public Size2D Resolution { get; }

        public Film(Size2D resolution)
        {
            Resolution = resolution;
            // Each side is rounded with Math.Round, which rounds half to even, so 799.5 becomes
            // 800; Resolution keeps the unrounded value.
            var size = (Size) resolution;
            Image = new Bitmap(size.Width, size.Height);
        }
    }
}
