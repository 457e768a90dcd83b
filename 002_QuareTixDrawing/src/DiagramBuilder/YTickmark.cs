/*
 * Describes one label on a vertical axis. The axis sets LineFrom, while the tick's outer end and
 * the label position are derived from it on each read, pointing left for a left axis and right
 * otherwise.
 */
using QuareTix.Drawing;
namespace QuareTix.Drawing.DiagramBuilder
{
    public class YTickmark
    {
        public const int LENGTH = 5;
        private YAchseLocation location;
        private string text;
        private DrawingSize textExtent;
        private bool isZero;
        private DrawingPoint lineFrom;
        public string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                this.text = value;
            }
        }
        public DrawingSize TextExtent
        {
            get
            {
                return this.textExtent;
            }
            set
            {
                this.textExtent = value;
            }
        }
        public bool IsZero
        {
            get
            {
                return this.isZero;
            }
            set
            {
                this.isZero = value;
            }
        }
        public DrawingPoint LineFrom
        {
            get
            {
                return this.lineFrom;
            }
            set
            {
                this.lineFrom = value;
            }
        }
        /// <summary>
        /// Each getter returns a new point, so changing LineTo or TextPos does not move the tick.
        /// </summary>
        public DrawingPoint LineTo
        {
            get
            {
                if (this.location == YAchseLocation.Left)
                {
                    // The tick runs LENGTH (5) units outward; from X 40 on a left axis it ends at
                    // 35.
                    return new DrawingPoint(this.LineFrom.X - 5.0, this.LineFrom.Y);
                }
                return new DrawingPoint(this.LineFrom.X + 5.0, this.LineFrom.Y);
            }
        }
        public DrawingPoint TextPos
        {
            get
            {
                if (this.location == YAchseLocation.Left)
                {
                    // A left label is shifted by its own width so its right edge meets the tick
                    // end; a width of 18 puts it at X 17. The axis draws it with a middle-left
                    // anchor.
                    return new DrawingPoint(this.LineTo.X - this.TextExtent.CX, this.LineTo.Y);
                }
                return new DrawingPoint(this.LineTo.X, this.LineTo.Y);
            }
        }
        public YTickmark(YAchseLocation location)
        {
            this.Text = string.Empty;
            this.LineFrom = new DrawingPoint();
            this.TextExtent = new DrawingSize();
            this.location = location;
        }
    }
}
