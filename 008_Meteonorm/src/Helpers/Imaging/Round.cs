using System.Windows.Media;
using System.Windows.Shapes;

namespace Meteonorm.Helpers.Imaging
{
    public static class Round
    {
        /// <summary>
        /// A 10 x 10 circle in the brush with a thin white outline (map markers sit at offset -5/-5).
        /// </summary>
        public static Shape FilledCircle(Brush fill)
        {
            return new Ellipse { Width = 10, Height = 10, Fill = fill, Stroke = Brushes.White, StrokeThickness = 1 };
        }
    }
}
