/*
 * Collects drawing primitives as SVG elements in an SvgFile and renders them later, on demand,
 * into a DrawingContext through SvgDrawing. Each Add method builds one element and adds it to the
 * single layer named in the constructor. Overloads with an isFilled flag or a width pass a new
 * SvgStyle built from the given one with IsFilled or StrokeWidth set. Rectangle overloads that
 * take points build a Rect2D with the Y direction given at construction. Text is measured through
 * the same SvgDrawing that draws it, so anchoring uses its extents.
 */
#region

using System;
using System.Collections.Generic;

using QuareTix.Drawing.SVG;

using Image = System.Drawing.Image;

#endregion

namespace QuareTix.Drawing
{
    public class ModelDrawingContext
    {
        #region Constructors

        public ModelDrawingContext(
            YRichtung yRichtung)
        {
            _svg = new SvgFile();
            _svgDrawing = new SvgDrawing(_svg);
            _currentLayerName = "Systemansicht";
            _yRichtung = yRichtung;
        }

        #endregion

        #region Fields

        private readonly SvgFile _svg;

        private readonly SvgDrawing _svgDrawing;

        /// <summary>
        /// Fixed in the constructor; every Add method and AddElement put their element into this
        /// one layer.
        /// </summary>
        private readonly string _currentLayerName;

        private YRichtung _yRichtung;

        #endregion

        #region Public Methods

        /// <summary>
        /// Angles use the convention in which positive Y points down, so Up is -π/2 and Down is
        /// +π/2; any other enum value throws ArgumentException.
        /// </summary>
        public double GetWinkel(
            Direction richtung)
        {
            double winkel;
            switch (richtung)
            {
                case Direction.Up:
                    winkel = -Math.PI / 2;
                    break;
                case Direction.Right:
                    winkel = 0;
                    break;
                case Direction.Down:
                    winkel = Math.PI / 2;
                    break;
                case Direction.Left:
                    winkel = Math.PI;
                    break;
                default:
                    throw new ArgumentException();
            }

            return winkel;
        }

        public void Draw(
            DrawingContext context)
        {
            _svgDrawing.Draw(context);
        }

        public void Clear()
        {
            // Defs are cleared as well, so gradients from AddLinearGradient are dropped along with
            // the elements.
            _svg.Groups.Clear();
            _svg.Defs.Clear();
        }

        public double TextLineHeight(
            SvgStyle style)
        {
            return _svgDrawing.LineHeight(style);
        }

        public Size2D TextExtent(
            string txt,
            SvgStyle style)
        {
            return _svgDrawing.TextExtent(txt, style);
        }

        public void AddText(
            Point2D pos,
            string txt,
            ModelDrawingAnchor attachment,
            SvgStyle style,
            float rotate = 0)
        {
            // The SVG anchor is always "start", so anchoring is done here by shifting the
            // insertion point by the measured extent. For MiddleCenter at (100,50) with an extent
            // of 40x10, the insertion point is (80,45).
            var extent = TextExtent(txt, style);
            Point2D insertion;
            switch (attachment)
            {
                case ModelDrawingAnchor.TopLeft:
                    insertion = pos;
                    break;
                case ModelDrawingAnchor.TopCenter:
                    insertion = new Point2D(pos.X - (extent.Width / 2), pos.Y);
                    break;
                case ModelDrawingAnchor.TopRight:
                    insertion = new Point2D(pos.X - extent.Width, pos.Y);
                    break;
                case ModelDrawingAnchor.MiddleLeft:
                    insertion = new Point2D(pos.X, pos.Y - (extent.Height / 2));
                    break;
                case ModelDrawingAnchor.MiddleCenter:
                    insertion = new Point2D(pos.X - (extent.Width / 2), pos.Y - (extent.Height / 2));
                    break;
                case ModelDrawingAnchor.MiddleRight:
                    insertion = new Point2D(pos.X - extent.Width, pos.Y - (extent.Height / 2));
                    break;
                case ModelDrawingAnchor.BottomLeft:
                    insertion = new Point2D(pos.X, pos.Y - extent.Height);
                    break;
                case ModelDrawingAnchor.BottomCenter:
                    insertion = new Point2D(pos.X - (extent.Width / 2), pos.Y - extent.Height);
                    break;
                case ModelDrawingAnchor.BottomRight:
                    insertion = new Point2D(pos.X - extent.Width, pos.Y - extent.Height);
                    break;
                default:
                    // Any value outside the nine anchors ends here.
                    throw new Exception("Undefined ModelDrawingAnchor");
            }

            var text = new SvgText
            {
                Text = txt,
                Position = insertion,
                Style = style,
                TextAnchor = "start",
                Rotation = rotate
            };

            _svg.AddElement(text, _currentLayerName);
        }

        public void AddPolygon(
            Point2D[] points,
            SvgStyle style)
        {
            var polygon = new SvgPolygon
            {
                Style = style
            };

            polygon.Points.AddRange(points);
            _svg.AddElement(polygon, _currentLayerName);
        }

        public void AddArc(
            Point2D start,
            Point2D end,
            Size2D radius,
            bool largeFlag,
            bool sweepFlag,
            SvgStyle style)
        {
            var path = new SvgPath
            {
                Style = style
            };

            // The path is a MoveTo to start followed by one absolute arc, with parameters rx, ry,
            // x-axis rotation 0, the large-arc and sweep flags as 0 or 1, and the end point.
            path.AddCommand(SvgPathCommandType.MoveToAbsolute)
                .AddValues(
                    new List<double>
                    {
                        start.X,
                        start.Y
                    });
            path.AddCommand(SvgPathCommandType.ArcAbsolute)
                .AddValues(
                    new List<double>
                    {
                        radius.Width,
                        radius.Height,
                        0,
                        largeFlag ? 1 : 0,
                        sweepFlag ? 1 : 0,
                        end.X,
                        end.Y
                    });

            _svg.AddElement(path, _currentLayerName);
        }

        /// <summary>
        ///     Zeichnet ein Rechteck (RadiusEdge = 0mm)
        /// </summary>
        public void AddRectangle(
            Rect2D rect,
            SvgStyle style,
            bool isFilled)
        {
            AddRectangle(rect, new SvgStyle(style) { IsFilled = isFilled });
        }

        public void AddRectangle(
            Rect2D rect,
            SvgStyle style)
        {
            // Corner radii are always zero here, so every rectangle from these overloads has
            // square corners.
            var e = new SvgRectangle
            {
                Rectangle = rect,
                RadiusEdge = new Size2D(0.0, 0.0),
                Style = style
            };

            _svg.AddElement(e, _currentLayerName);
        }

        /// <summary>
        ///     Zeichnet ein Rechteck (RadiusEdge = 0mm)
        /// </summary>
        public void AddRectangle(
            Point2D pos,
            Size2D size,
            SvgStyle style)
        {
            // The Y direction decides how pos and size are turned into the rectangle's edges.
            AddRectangle(new Rect2D(pos, size, _yRichtung), style);
        }

        public void AddRectangle(
            Point2D p1,
            Point2D p2,
            SvgStyle style)
        {
            AddRectangle(new Rect2D(p1, p2, _yRichtung), style);
        }

        /// <summary>
        ///     Zeichnet ein Rechteck (RadiusEdge = 0mm)
        /// </summary>
        public void AddRectangle(
            Point2D pos,
            Size2D size,
            SvgStyle style,
            bool isFilled)
        {
            AddRectangle(new Rect2D(pos, size, _yRichtung), new SvgStyle(style) { IsFilled = isFilled });
        }

        public void AddRectangle(
            Point2D p1,
            Point2D p2,
            SvgStyle style,
            bool isFilled)
        {
            AddRectangle(new Rect2D(p1, p2, _yRichtung), new SvgStyle(style) { IsFilled = isFilled });
        }

        public void AddMarkup(
            string code,
            Point2D position,
            Size2D size)
        {
            // Null or empty code is rejected before any element is created.
            if (string.IsNullOrEmpty(code))
            {
                throw new ArgumentException("Code darf nicht leer sein.");
            }

            var markup = new SvgMarkup
            {
                Code = code,
                Position = position,
                Size = size
            };

            _svg.AddElement(markup, _currentLayerName);
        }

        /// <summary>
        ///     Zeichnet eine einfache Linie
        /// </summary>
        public void AddLine(
            double x1,
            double y1,
            double x2,
            double y2,
            SvgStyle style)
        {
            AddLine(new Point2D(x1, y1), new Point2D(x2, y2), style);
        }

        public void AddLine(
            double x1,
            double y1,
            double x2,
            double y2,
            SvgStyle style,
            double width)
        {
            AddLine(new Point2D(x1, y1), new Point2D(x2, y2), new SvgStyle(style) { StrokeWidth = width });
        }

        public void AddLine(
            Point2D p1,
            Point2D p2,
            SvgStyle style,
            double width)
        {
            AddLine(p1, p2, new SvgStyle(style) { StrokeWidth = width });
        }

        /// <summary>
        ///     Zeichnet eine einfache Linie
        /// </summary>
        public void AddLine(
            Point2D p1,
            Point2D p2,
            SvgStyle style)
        {
            var line = new SvgLine
            {
                StartPoint = p1,
                EndPoint = p2,
                Style = style
            };

            _svg.AddElement(line, _currentLayerName);
        }

        /// <summary>
        ///     Zeichnet einen Kreis
        /// </summary>
        public void AddCircle(
            Point2D position,
            double radius,
            SvgStyle style,
            bool isFilled)
        {
            AddCircle(position, radius, new SvgStyle(style) { IsFilled = isFilled });
        }

        public void AddCircle(
            Point2D position,
            double radius,
            SvgStyle style)
        {
            var c = new SvgCircle
            {
                Position = position,
                Radius = radius,
                Style = style
            };

            _svg.AddElement(c, _currentLayerName);
        }

        public void AddImage(
            Image img,
            Point2D position,
            Size2D size)
        {
            var image = new SvgImage
            {
                Position = position,
                Size = size,
                Image = img
            };

            _svg.AddElement(image, _currentLayerName);
        }

        public void AddElement(
            SvgElement element)
        {
            _svg.AddElement(element, _currentLayerName);
        }

        public void AddLinearGradient(
            string id,
            (Point2D Point, System.Drawing.Color Color) from,
            (Point2D Point, System.Drawing.Color Color) to)
        {
            var lg = new SvgLinearGradient(id)
            {
                FromColor = from.Color,
                ToColor = to.Color,
                FromPoint = from.Point,
                ToPoint = to.Point,
            };

            // The gradient is stored under its id in Defs rather than in the layer, so it adds no
            // visible element of its own.
            _svg.Defs.Add(id, lg);
        }

        #endregion
    }
}
