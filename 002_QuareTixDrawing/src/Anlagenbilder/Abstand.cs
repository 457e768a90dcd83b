/*
 * Marks a spacing area as a size-by-size square that appears only in design mode and is skipped
 * when saving; it is painted with the caller's fill style, then a thin 0.1-wide outline.
 */
using System.Drawing;
using System.Runtime.Remoting.Contexts;
using QuareTix.Drawing.SVG;

namespace QuareTix.Drawing.Anlagenbilder {
    class Abstand : DrawingComponent {
        SvgStyle _rectStyle = new SvgStyle() {
            Stroke = Color.FromArgb(-16777216), StrokeWidth = 1.0 / 10.0
        };

        private SvgStyle _style;
         
        public Abstand(DrawingProperties properties, double size, SvgStyle style) {
            Size = new Size2D(size, size);
            _style = style;
            _properties = properties;
        }
        public override string Id => "Abstand";

        public override bool PortsMovable => false;

        public override bool DoNotSave => true;

        public override bool Visible => _properties.DesignMode;

        public override void PrepareDraw() {
        }

        /// <summary>
        /// The outline is added after the fill so that it lies on top of it.
        /// </summary>
        protected override void DrawInternal(ModelDrawingContext dc) {
            dc.AddRectangle(Bounds, _style);
            dc.AddRectangle(Bounds, _rectStyle);
        }
    }
}
