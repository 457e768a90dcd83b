/*
 * Models an SVG drawing in memory and renders it with GDI+. Elements such as lines, paths, text
 * and rectangles each carry an SvgStyle and are collected by group id in an SvgFile, whose Defs
 * hold linear gradients that a style can name. SvgDrawing walks every group, picks a draw method
 * by each element's node name, converts paper coordinates to screen coordinates through
 * DrawingContext.PaperToScreen, and draws with pens and brushes built from the style. Path data is
 * held as typed command objects made by a factory, and elliptical arcs are converted from SVG
 * endpoint form to the centre form that GraphicsPath.AddArc takes. SvgHelper rasterises raw SVG
 * markup through the Svg library.
 */
#nullable enable

using QuareTix.Common;
using QuareTix.Drawing.SVG;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace QuareTix.Drawing.SVG
{
    /// <summary>
    /// Straight segment between two points in paper coordinates, drawn by SvgDrawing.DrawLine.
    /// </summary>
    public class SvgLine : SvgElement
    {
        public const string NodeName = "line";

        public Point2D StartPoint { get; set; }

        public Point2D EndPoint { get; set; }

        public SvgLine()
        {
            StartPoint = Point2D.Null;
            EndPoint = Point2D.Null;
        }

        public override string GetNodeName()
        {
            return NodeName;
        }

        /// <summary>
        /// Only the geometry is carried over; the copy gets a fresh default SvgStyle from the
        /// SvgElement constructor.
        /// </summary>
        public override SvgElement Copy()
        {
            return new SvgLine
            {
                StartPoint = StartPoint,
                EndPoint = EndPoint
            };
        }
    }

    /// <summary>
    /// SVG endpoint form of an elliptical arc. DrawPath fills it in screen coordinates, with
    /// Rotation in radians.
    /// </summary>
    public struct SvgArcParameters
    {
        public Point2D Start { get; set; }
        public Point2D Ende { get; set; }
        public Size2D Radius { get; set; }
        public double Rotation { get; set; }
        public bool LargeArc { get; set; }
        public bool Sweep { get; set; }
    }

    /// <summary>
    /// Centre form of an arc for GraphicsPath.AddArc, with all angles in degrees. When Valid is
    /// false, the caller draws a straight line instead.
    /// </summary>
    public struct GdiArcParameters
    {
        public bool Valid { get; set; }
        public Rect2D Bounds { get; set; }
        public double StartAngle { get; set; }
        public double SweepAngle { get; set; }
        public double Rotation { get; set; }
    }

    public abstract class SvgPathCommand
    {
        public abstract void AddValues(List<double> values);

        public abstract SvgPathCommand Copy();

        public abstract SvgPathCommandType CommandType { get; }

        /// <summary>
        /// Maps a command type to its class. Any type without its own class becomes an
        /// SvgPathUnsupportedCommand that reports NotDefined, which DrawPath rejects with
        /// NotImplementedException.
        /// </summary>
        public static SvgPathCommand Create(SvgPathCommandType typ)
        {
            var result = typ switch
            {
                SvgPathCommandType.MoveToAbsolute => new SvgPathMoveToAbsoluteCommand() as SvgPathCommand,
                SvgPathCommandType.ArcAbsolute => new SvgPathArcAbsoluteCommand() as SvgPathCommand,
                SvgPathCommandType.LineToAbsolute => new SvgPathLineToAbsoluteCommand() as SvgPathCommand,
                SvgPathCommandType.ClosePath => new SvgPathClosePathCommand() as SvgPathCommand,
                _ => new SvgPathUnsupportedCommand(typ.ToString()),
            };
            return result;
        }
    }

    class SvgPathClosePathCommand : SvgPathCommand
    {
        public override SvgPathCommandType CommandType => SvgPathCommandType.ClosePath;

        /// <summary>
        /// A close-path command takes no parameters, so even an empty list passed through
        /// SvgPath.AddCommand with values throws here.
        /// </summary>
        public override void AddValues(List<double> values)
        {
            throw new InvalidOperationException();
        }

        public override SvgPathCommand Copy()
        {
            return new SvgPathClosePathCommand();
        }
    }

    class SvgPathLineToAbsoluteCommand : SvgPathCommand
    {
        public Point2D EndPoint { get; private set; }

        public override SvgPathCommandType CommandType => SvgPathCommandType.LineToAbsolute;

        public override void AddValues(List<double> values)
        {
            // The two values are the absolute x and y of the target point.
            if (values.Count != 2)
                throw new ArgumentException("Genau zwei Werte erwartet.");

            EndPoint = new Point2D(values[0], values[1]);
        }

        public override SvgPathCommand Copy()
        {
            return new SvgPathLineToAbsoluteCommand
            {
                EndPoint = EndPoint
            };
        }
    }

    public class SvgPathMoveToAbsoluteCommand : SvgPathCommand
    {
        public Point2D EndPoint { get; private set; }

        public override SvgPathCommandType CommandType => SvgPathCommandType.MoveToAbsolute;

        public override void AddValues(List<double> values)
        {
            // Same x, y layout as a line-to. DrawPath also starts a new figure at this point.
            if (values.Count != 2)
                throw new ArgumentException("Genau zwei Werte erwartet.");

            EndPoint = new Point2D(values[0], values[1]);
        }

        public override SvgPathCommand Copy()
        {
            return new SvgPathMoveToAbsoluteCommand
            {
                EndPoint = EndPoint
            };
        }
    }

    public class SvgPathArcAbsoluteCommand : SvgPathCommand
    {
        public Size2D Radius { get; private set; }

        public double Angle { get; private set; } = 0.0;

        public bool LargeArcFlag { get; private set; } = false;

        public bool SweepFlag { get; private set; } = false;

        public Point2D EndPoint { get; private set; }

        public override SvgPathCommandType CommandType => SvgPathCommandType.ArcAbsolute;

        public override SvgPathCommand Copy()
        {
            return new SvgPathArcAbsoluteCommand
            {
                EndPoint = EndPoint,
                Radius = Radius,
                Angle = Angle,
                LargeArcFlag = LargeArcFlag,
                SweepFlag = SweepFlag
            };
        }

        public override void AddValues(List<double> values)
        {
            // The values come in SVG order: rx, ry, x-axis rotation in degrees, large-arc flag,
            // sweep flag, end x, end y.
            if (values.Count != 7)
                throw new ArgumentException("Genau sieben Werte erwartet.");

            Radius = new Size2D(values[0], values[1]);
            Angle = values[2];
            // A flag is true only for exactly 1; any other value, including 2 or 0.5, counts as
            // false.
            LargeArcFlag = values[3] == 1;
            SweepFlag = values[4] == 1;
            EndPoint = new Point2D(values[5], values[6]);
        }
    }

    /// <summary>
    /// Keeps the type name and raw values of a command that has no class of its own, so a path
    /// holding it can still be copied.
    /// </summary>
    public class SvgPathUnsupportedCommand : SvgPathCommand
    {
        private readonly string _command;
        private readonly List<double> _values;

        public override SvgPathCommandType CommandType => SvgPathCommandType.NotDefined;

        public SvgPathUnsupportedCommand(string command)
        {
            _command = command;
            _values = new List<double>();
        }

        public override void AddValues(List<double> values)
        {
            // Appends instead of replacing, so repeated calls collect all values in order.
            _values.AddRange(values);
        }

        public override SvgPathCommand Copy()
        {
            var cmd = new SvgPathUnsupportedCommand(_command);
            // Goes through AddValues so the copy owns its own list.
            cmd.AddValues(_values);
            return cmd;
        }
    }

    public class SvgPath : SvgElement
    {
        public const string NodeName = "path";
        public List<SvgPathCommand> Commands { get; set; }

        public override string GetNodeName()
        {
            return NodeName;
        }

        public SvgPath()
        {
            Commands = new List<SvgPathCommand>();
        }

        /// <summary>
        /// Each command is copied one by one, so the two paths share no command objects; the style
        /// is not copied.
        /// </summary>
        public override SvgElement Copy()
        {
            SvgPath c = new SvgPath();
            foreach (SvgPathCommand cmd in Commands)
            {
                c.Commands.Add(cmd.Copy());
            }
            return c;
        }

        public SvgPathCommand AddCommand(SvgPathCommandType typ)
        {
            // The command is added before any values are applied, so it is drawn in the order it
            // was added.
            SvgPathCommand cmd = SvgPathCommand.Create(typ);
            Commands.Add(cmd);
            return cmd;
        }

        public SvgPathCommand AddCommand(SvgPathCommandType typ, List<double> values)
        {
            // If AddValues throws on a wrong value count, the command has already been added to
            // Commands and keeps its default values.
            SvgPathCommand cmd = AddCommand(typ);
            cmd.AddValues(values);
            return cmd;
        }

        /// <summary>
        /// Converts SVG endpoint parameters to a centre, radii and angles. Example: start (0,0),
        /// end (10,0), radius (2,2): the midpoint is (5,0) and s is (-5,0), lambda is 25/4 = 6.25,
        /// so the radii grow by sqrt(6.25) = 2.5 to (5,5); k then becomes 0 and the centre is the
        /// midpoint, giving a half ellipse.
        /// </summary>
        public static GdiArcParameters ConvertSvgArc2Gdi(SvgArcParameters svg)
        {
            var ret = new GdiArcParameters() { Valid = false };
            // http://www.w3.org/TR/SVG/implnote.html#ArcImplementationNotes
            if (svg.Radius.IsZero) //test radius
                return ret;

            // Midpoint of the chord between start and end; s is the start point relative to it, in
            // unrotated axes, while the rotation is only passed on to the result.
            var mid = 
                new Rect2D(svg.Ende, svg.Start, YRichtung.Down)
                .Center;
            var s = svg.Start - mid;

            double rx_2 = svg.Radius.Width * svg.Radius.Width;
            double ry_2 = svg.Radius.Height * svg.Radius.Height;
            double x_2 = s.X * s.X;
            double y_2 = s.Y * s.Y;

            // Lambda above 1 means the radii are too small to reach both endpoints. A zero radius
            // component makes the division infinite or NaN, and that arc is returned as invalid.
            double lambda = x_2 / rx_2 + y_2 / ry_2;
            if (double.IsNaN(lambda) || double.IsInfinity(lambda))
                return ret;

            //trim radius
            if (lambda > 1)
            {
                // Scaling both radii by sqrt(lambda) makes the chord fit exactly, which is why k
                // is 0 in that case.
                double rx = Math.Sqrt(lambda) * Math.Abs(svg.Radius.Width);
                double ry = Math.Sqrt(lambda) * Math.Abs(svg.Radius.Height);
                svg.Radius = new Size2D(rx, ry);
                rx_2 = rx * rx;
                ry_2 = ry * ry;
            }

            // k is the squared scale of the centre's offset from the chord midpoint. Rounding can
            // push it slightly below zero after the radii were scaled, so it is clamped before the
            // square root.
            double k = (rx_2 * ry_2 - rx_2 * y_2 - ry_2 * x_2) / (rx_2 * y_2 + ry_2 * x_2);
            if (k < 0d)
                k = 0d;
            Point2D mm = Math.Sqrt(k) * new Point2D(svg.Radius.Width * s.Y / svg.Radius.Height, -svg.Radius.Height * s.X / svg.Radius.Width);
            // Of the two possible centres, the other one is taken when the large-arc flag equals
            // the sweep flag.
            if( svg.LargeArc == svg.Sweep)
                mm = -1 * mm;
            // Moves the centre offset back from midpoint-relative coordinates to absolute screen
            // coordinates.
            var m = mm + (Vector2D)(svg.Start + (Vector2D)svg.Ende) / 2d;

            //transform start und End-Vektors so, dass der Mittelpunkt des Kreises auf dem Ursprung liegt und der Kreis einen Radius von 1 hat
            var u = new Vector2D((s.X - mm.X) / svg.Radius.Width, (s.Y - mm.Y) / svg.Radius.Height);
            // v is the end point in the same unit-circle space, using -s because the end lies
            // opposite the start across the midpoint.
            var v = new Vector2D((-s.X - mm.X) / svg.Radius.Width, (-s.Y - mm.Y) / svg.Radius.Height);

            //compute theta1
            double theta1 = new Vector2D(1, 0).Angle(u, YRichtung.Down);

            //compute delta theta
            double delta_theta = u.Angle(v, YRichtung.Down);
            // Forces the sweep sign to match the sweep flag by adding or removing one full turn.
            if (svg.Sweep && delta_theta > 0)
                delta_theta -= (2 * Math.PI);
            else if (!svg.Sweep && delta_theta < 0)
                delta_theta += (2 * Math.PI);

            // Angles are mirrored before conversion: the start becomes 2π minus theta1, brought
            // back into range by MathHelper.LimitRange2Pi, and the sweep changes sign.
            theta1 = MathHelper.LimitRange2Pi((2 * Math.PI) - (theta1));
            delta_theta = -delta_theta;

            // The bounding box of the unrotated ellipse is its centre minus the radii, with twice
            // the radii as size. The rotation is returned separately for the caller to apply.
            ret.Bounds = new Rect2D(m - svg.Radius, svg.Radius * 2, YRichtung.Down);
            ret.SweepAngle = MathHelper.Rad2Deg(delta_theta);
            ret.StartAngle = MathHelper.Rad2Deg(theta1);
            ret.Rotation = MathHelper.Rad2Deg(svg.Rotation);
            ret.Valid = true;

            return ret;
        }
    }

    /// <summary>
    /// Text at a paper position, optionally rotated by Rotation in degrees.
    /// </summary>
    public class SvgText : SvgElement
    {
        public const string NodeName = "text";

        public string Text { get; set; }

        public Point2D Position { get; set; }

        private string? _textAnchor;
        private string? _alignmentBasement;
        public float Rotation { get; set; }

        public SvgText()
        {
            Text = "";
            Position = Point2D.Null;
            _textAnchor = "start";
            _alignmentBasement = "auto";
            Rotation = 0;
        }
        /// <summary>
        /// Anchor and alignment are not copied; the copy gets "start" and "auto" again from the
        /// constructor.
        /// </summary>
        public override SvgElement Copy()
        {
            return new SvgText { Position = Position, Text = Text, Rotation = Rotation };
        }

        public override string GetNodeName()
        {
            return NodeName;
        }
        public string TextAnchor
        {
            // An empty string falls back to the default anchor "start".
            get { return (_textAnchor != string.Empty ? _textAnchor! : "start"); }
            set { _textAnchor = value; }
        }

        public string AlignmentBasement
        {
            // An empty string falls back to "auto".
            get { return (_alignmentBasement != string.Empty ? _alignmentBasement! : "auto"); }
            set { _alignmentBasement = value; }
        }
    }

    /// <summary>
    /// Renders one SvgFile. The file reference is kept because gradient brushes are looked up in
    /// its Defs while drawing.
    /// </summary>
    public class SvgDrawing
    {
        private SvgFile _svgFile;

        public SvgDrawing(SvgFile svg)
        {
            _svgFile = svg;
        }

        /// <summary>
        /// Groups are drawn in the dictionary's enumeration order and elements in list order, so
        /// later elements paint over earlier ones. Any node name without a case, including the root
        /// "svg", throws.
        /// </summary>
        public void Draw(DrawingContext context)
        {
            foreach (var group in _svgFile.Groups)
            {
                foreach (SvgElement e in group.Value.Elements)
                {
                    switch (e.GetNodeName())
                    {
                        case SvgRectangle.NodeName:
                            // Each node name belongs to one element class, so the cast matches the
                            // case.
                            DrawRectangle(context, e as SvgRectangle);
                            break;

                        case SvgLine.NodeName:
                            DrawLine(context, e as SvgLine);
                            break;

                        case SvgText.NodeName:
                            DrawText(context, e as SvgText);
                            break;

                        case SvgCircle.NodeName:
                            DrawCircle(context, e as SvgCircle);
                            break;

                        case SvgPath.NodeName:
                            DrawPath(context, e as SvgPath);
                            break;

                        case SvgMarkup.NodeName:
                            DrawMarkup(context, e as SvgMarkup);
                            break;

                        case SvgImage.NodeName:
                            DrawImage(context, e as SvgImage);
                            break;

                        case SvgPolygon.NodeName:
                            DrawPolygon(context, e as SvgPolygon);
                            break;

                        default:
                            throw new Exception("Unknown SVG element: " + e.GetNodeName());
                    }
                }
            }
        }

        private void DrawPolygon(DrawingContext context, SvgPolygon element)
        {
            // The style's stroke width is in paper units and CreatePen converts it to screen
            // units.
            using (Pen pen = CreatePen(element.Style, context))
            {
                pen.LineJoin = LineJoin.Miter;

                using (GraphicsPath path = new GraphicsPath())
                {
                    PointF[] points = element.Points.Select(p =>
                    {
                        Point2D sp = context.PaperToScreen(p);
                        return (PointF)sp;
                    }).ToArray();
                    path.AddPolygon(points);
                    context.Graphics.DrawPath(pen, path);

                    // The fill is painted after the outline here, so it covers the inner half of
                    // the stroke.
                    if (element.Style.IsFilled)
                    {
                        using (SolidBrush brush = new SolidBrush(element.Style.Fill))
                        {
                            context.Graphics.FillPath(brush, path);
                        }
                    }
                }
            }
        }

        private void DrawImage(DrawingContext context, SvgImage svgImage)
        {
            // Position and size are converted to screen units separately before the image is
            // stretched into that rectangle.
            Rect2D svgImageRect = new Rect2D(context.PaperToScreen(svgImage.Position), context.PaperToScreen(svgImage.Size), YRichtung.Down);

            context.Graphics.DrawImage(svgImage.Image, (RectangleF)svgImageRect);
        }

        private void DrawMarkup(DrawingContext context, SvgMarkup svgMarkup)
        {
            // The markup is rasterised at screen size and drawn without further scaling; the
            // bitmap is disposed right after drawing.
            using (Bitmap bitmap = SvgHelper.ToBitmap(svgMarkup.Code, context.PaperToScreen(svgMarkup.Size)))
            {
                context.Graphics.DrawImageUnscaled(bitmap, (Point)context.PaperToScreen(svgMarkup.Position));
            }
        }

        private void DrawPath(DrawingContext context, SvgPath element)
        {
            // p is the current point in screen coordinates; each command reads it and moves it
            // forward. Only absolute move, line, arc and close commands are drawn; every other
            // type throws NotImplementedException.
            GraphicsPath path = new GraphicsPath();
            Point2D p = Point2D.Null;
            foreach (SvgPathCommand cmd in element.Commands)
            {
                Point2D newP;

                switch (cmd.CommandType)
                {
                    case SvgPathCommandType.MoveToAbsolute:
                        // Starting a new figure keeps the next segment from joining the previous
                        // one.
                        path.StartFigure();
                        p = context.PaperToScreen((cmd as SvgPathMoveToAbsoluteCommand)!.EndPoint);
                        break;

                    case SvgPathCommandType.LineToAbsolute:
                        newP = context.PaperToScreen((cmd as SvgPathLineToAbsoluteCommand)!.EndPoint);
                        path.AddLine((PointF)p, (PointF)newP);
                        p = newP;
                        break;

                    case SvgPathCommandType.ArcAbsolute:
                        var svg = cmd as SvgPathArcAbsoluteCommand;
                        // Radius and endpoints are converted to screen units first, so the arc
                        // geometry is worked out in pixels. The angle goes from degrees to radians
                        // because ConvertSvgArc2Gdi converts its Rotation back to degrees.
                        var arcParameters = new SvgArcParameters()
                        {
                            Start = p,
                            Radius = context.PaperToScreen(svg!.Radius),
                            Rotation = MathHelper.Deg2Rad(svg.Angle),
                            LargeArc = svg.LargeArcFlag,
                            Sweep = svg.SweepFlag,
                            Ende = context.PaperToScreen(svg.EndPoint)
                        };
                        // The current point moves to the arc's end even when the conversion fails,
                        // so the commands that follow still start at the right place.
                        p = arcParameters.Ende;
                        var gdi = SvgPath.ConvertSvgArc2Gdi(arcParameters);
                        if (gdi.Valid)
                        {
                            var sub = new GraphicsPath();
                            // The arc is first built in unrotated bounds in a separate path, so
                            // its rotation can be applied to it alone.
                            sub.AddArc((float)gdi.Bounds.Left, (float)gdi.Bounds.Top, (float)gdi.Bounds.Width, (float)gdi.Bounds.Height, (float)gdi.StartAngle, (float)gdi.SweepAngle);
                            {
                                // Translating the centre to the origin, rotating, then translating
                                // back with the inverted matrix turns the arc about the ellipse
                                // centre. Matrix.Rotate takes degrees, which is what gdi.Rotation
                                // holds.
                                Matrix m1 = new Matrix();
                                m1.Translate(-(float)gdi.Bounds.Center.X, -(float)gdi.Bounds.Center.Y);
                                Matrix m2 = new Matrix();
                                m2.Rotate((float)gdi.Rotation);
                                sub.Transform(m1);
                                sub.Transform(m2);
                                m1.Invert();
                                sub.Transform(m1);
                            }

                            // Passing true connects the arc to the current figure instead of
                            // starting a new one.
                            path.AddPath(sub, true);
                        }
                        else
                        {
                            // When no valid ellipse can be found, as with a zero radius, the arc
                            // is drawn as a straight line between its endpoints.
                            path.AddLine((float)arcParameters.Start.X, (float)arcParameters.Start.Y,
                                (float)arcParameters.Ende.X, (float)arcParameters.Ende.Y);
                        }
                        break;

                    case SvgPathCommandType.ClosePath:
                        path.CloseFigure();
                        break;

                    case SvgPathCommandType.MoveToRelative:
                    case SvgPathCommandType.ArcRelative:
                    case SvgPathCommandType.LineToRelative:
                    case SvgPathCommandType.HorizontalLineToRelative:
                    case SvgPathCommandType.HorizontalLineToAbsolute:
                    case SvgPathCommandType.VerticalLineToRelative:
                    case SvgPathCommandType.VerticalLineToAbsolute:
                    case SvgPathCommandType.CurveToRelative:
                    case SvgPathCommandType.CurveToAbsolute:
                    case SvgPathCommandType.SmoothCurveToRelative:
                    case SvgPathCommandType.SmoothCurveToAbsolute:
                    case SvgPathCommandType.QuadraticBezierRelative:
                    case SvgPathCommandType.QuadraticBezierAbsolute:
                    case SvgPathCommandType.SmoothBezierRelative:
                    case SvgPathCommandType.SmoothBezierAbsolute:
                    case SvgPathCommandType.NotDefined:
                        throw new NotImplementedException();
                }
            }

            // Fill comes before the outline so the whole stroke stays visible; CreateBrush can
            // return a gradient brush here.
            if (element.Style.IsFilled)
            {
                using (Brush brush = CreateBrush(element.Style, context))
                {
                    context.Graphics.FillPath(brush, path);
                }
            }
            using (Pen pen = CreatePen(element.Style, context))
            {
                context.Graphics.DrawPath(pen, path);
            }
        }

        private void DrawText(DrawingContext context, SvgText svgText)
        {
            // Text is bold when the stroke width is above 1.
            System.Drawing.FontStyle style = svgText.Style.StrokeWidth > 1 ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular;
            Graphics g = context.Graphics;
            Point2D p = context.PaperToScreen(svgText.Position);
            using (Font font = new Font(svgText.Style.FontFamily, (float)context.PaperToScreen(svgText.Style.FontSize), style))
            {
                SizeF size = g.MeasureString(svgText.Text, font);
                // Rotated text goes through the Graphics transform and DrawString; unrotated text
                // is drawn with TextRenderer, which gets Color.White as its background colour.
                if (svgText.Rotation != 0)
                {
                    switch (svgText.Rotation)
                    {
                        // At -90 or 270 the text reads upwards, so the origin moves down by the
                        // text width and the text ends up between p.Y and p.Y plus its width.
                        case -90:
                        case 270:
                            g.TranslateTransform((float)p.X, (float)p.Y + size.Width);
                            break;

                        case 90:
                            // At 90 the text reads downwards and its glyphs extend to the left of
                            // the baseline, so shifting by the text height keeps them to the right
                            // of p.
                            g.TranslateTransform((float)p.X + size.Height, (float)p.Y);
                            break;

                        default:
                            g.TranslateTransform((float)p.X, (float)p.Y);
                            break;
                    }
                    g.RotateTransform(svgText.Rotation);
                    g.DrawString(svgText.Text,
                        font,
                        CreateBrush(svgText.Style, context),
                        0, 0);
                    // ResetTransform clears the whole transform of the Graphics, including one
                    // that was set before this call.
                    g.ResetTransform();
                }
                else
                {
                    TextRenderer.DrawText(g, svgText.Text,
                        font,
                        (Point)p,
                        svgText.Style.Stroke,
                        Color.White);
                }
            }
        }

        private void DrawLine(DrawingContext context, SvgLine element)
        {
            using (Pen pen = CreatePen(element.Style, context))
            {
                Point2D start = context.PaperToScreen(element.StartPoint);
                Point2D end = context.PaperToScreen(element.EndPoint);
                context.Graphics.DrawLine(pen, (float)start.X, (float)start.Y, (float)end.X, (float)end.Y);
            }
        }

        private void DrawRectangle(DrawingContext context, SvgRectangle element)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                // Radii are converted to screen units. A radius of zero on one axis takes the
                // other axis's value, as SVG does for a missing rx or ry.
                double rx = context.PaperToScreen(element.RadiusEdge.Width);
                double ry = context.PaperToScreen(element.RadiusEdge.Height);

                if (element.RadiusEdge.Width == 0)
                    rx = ry;
                if (element.RadiusEdge.Height == 0)
                    ry = rx;

                // Builds the screen rectangle from two opposite corners with y pointing down, so
                // Top is the smaller screen y.
                Rect2D x = new Rect2D(context.PaperToScreen(element.Rectangle.TopRight), context.PaperToScreen(element.Rectangle.BottomLeft), YRichtung.Down);

                // Rounded outline, clockwise: top edge, then corner arcs at 270, 0, 90 and 180
                // degrees, each sweeping 90. Example: a 100x50 box at (0,0) with rx = ry = 10 has
                // a top edge from x 10 to 90 and a first arc in the box (80, 0, 20, 20).
                if (rx > 0 && ry > 0)
                {
                    path.AddLine((float)(x.Left + rx), (float)x.Top, (float)(x.Right - rx), (float)x.Top);
                    path.AddArc((float)(x.Right - rx * 2), (float)x.Top, (float)(rx * 2), (float)(ry * 2), 270, 90);
                    path.AddLine((float)x.Right, (float)(x.Top + ry), (float)(x.Right), (float)(x.Bottom - ry));
                    path.AddArc((float)(x.Right - rx * 2), (float)(x.Bottom - ry * 2), (float)(rx * 2), (float)(ry * 2), 0, 90);
                    path.AddLine((float)(x.Right - rx), (float)x.Bottom, (float)(x.Left + rx), (float)(x.Bottom));
                    path.AddArc((float)(x.Left), (float)(x.Bottom - ry * 2), (float)(rx * 2), (float)(ry * 2), 90, 90);
                    path.AddLine((float)(x.Left), (float)(x.Bottom - ry), (float)(x.Left), (float)(x.Top + ry));
                    path.AddArc((float)(x.Left), (float)(x.Top), (float)(rx * 2), (float)(ry * 2), 180, 90);
                }
                else
                {
                    path.AddLine((float)(x.Left), (float)x.Top, (float)x.Right, (float)x.Top);
                    path.AddLine((float)x.Right, (float)x.Top, (float)(x.Right), (float)(x.Bottom));
                    path.AddLine((float)(x.Right), (float)(x.Bottom), (float)(x.Left), (float)(x.Bottom));
                    path.AddLine((float)(x.Left), (float)x.Bottom, (float)(x.Left), (float)(x.Top));
                }

                path.CloseFigure();

                // The fill always uses the solid Fill colour here, even when the style names a
                // gradient.
                if (element.Style.IsFilled)
                {
                    using (SolidBrush brush = new SolidBrush(element.Style.Fill))
                    {
                        context.Graphics.FillPath(brush, path);
                    }
                }
                using (Pen pen = CreatePen(element.Style, context))
                {
                    pen.LineJoin = LineJoin.Miter;

                    context.Graphics.DrawPath(pen, path);
                }
            }
        }

        private void DrawCircle(DrawingContext context, SvgCircle element)
        {
            using (Pen pen = CreatePen(element.Style, context))
            {
                Point2D p = context.PaperToScreen(element.Position);
                double r = context.PaperToScreen(element.Radius);
                // The ellipse box is the centre minus the radius, with twice the radius as both
                // width and height.
                RectangleF rect = new RectangleF(
                    new PointF((float)(p.X - r), (float)(p.Y - r)),
                    new SizeF((float)(r * 2), (float)(r * 2)));

                if (element.Style.IsFilled)
                {
                    using (SolidBrush brush = new SolidBrush(element.Style.Fill))
                    {
                        context.Graphics.FillEllipse(brush, rect);
                    }
                }
                context.Graphics.DrawEllipse(pen, rect);
            }
        }

        private Pen CreatePen(SvgStyle style, DrawingContext context)
        {
            // The width is at least one pixel, so very thin strokes stay visible after conversion
            // to screen units.
            Pen result = new Pen(style.Stroke, Math.Max(1, (float)context.PaperToScreen(style.StrokeWidth)));

            if (style.StrokeLinecap == "round")
            {
                result.EndCap = LineCap.Round;
                result.StartCap = LineCap.Round;
            }

            // GDI+ reads DashPattern entries as multiples of the pen width, so dash lengths grow
            // with the stroke width.
            if (style.StrokeDash.Length > 0)
            {
                result.DashStyle = DashStyle.Custom;
                result.DashPattern = style.StrokeDash;
            }

            return result;
        }

        private Brush CreateBrush(SvgStyle style, DrawingContext context)
        {
            // Without a gradient id the plain Fill colour is used.
            if (string.IsNullOrEmpty(style.Gradient))
                return new SolidBrush(style.Fill);

            // An id missing from Defs throws KeyNotFoundException; a def that is not a linear
            // gradient yields null, and the next line then fails.
            SvgLinearGradient def = _svgFile.Defs[style.Gradient] as SvgLinearGradient;
            return new LinearGradientBrush((Point)context.PaperToScreen(def!.FromPoint), (Point)context.PaperToScreen(def.ToPoint), def.FromColor, def.ToColor);
        }

        public double LineHeight(SvgStyle style)
        {
            // "Wq" covers both the tall letters and the descenders, so the height spans a full
            // line.
            return TextExtent("Wq", style).Height;
        }

        /// <summary>
        /// Measures with the font size as stored in the style, without converting it to screen
        /// units. Bold is chosen when the family name contains "Bold", not from the stroke width as
        /// in DrawText.
        /// </summary>
        public Size2D TextExtent(string txt, SvgStyle style)
        {
            System.Drawing.FontStyle fstyle = style.FontFamily.Contains("Bold") ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular;
            using (Font font = new Font(style.FontFamily, (float)style.FontSize, fstyle))
            {
                System.Drawing.Size size = TextRenderer.MeasureText(txt, font);
                return new Size2D(size.Width, size.Height);
            }
        }
    }

    public abstract class SvgElement
    {
        public abstract string GetNodeName();

        public abstract SvgElement Copy();

        public SvgStyle Style { get; set; }

        /// <summary>
        /// Each element gets its own style object, so elements never share one by default.
        /// </summary>
        public SvgElement()
        {
            Style = new SvgStyle();
        }
    }

    public class SvgFile
    {
        //Zeichenelemente als Groups;
        public Dictionary<string, SvgGroup> Groups;

        //andere Elemente (Definitionen)
        public Dictionary<string, SvgDef> Defs;

        public SvgRootElement RootElement { get; set; }

        public SvgFile()
        {
            RootElement = new SvgRootElement();
            Groups = new Dictionary<string, SvgGroup>();
            Defs = new Dictionary<string, SvgDef>();
        }

        public void AddElement(SvgElement element, string groupId)
        {
            // The group is created on first use, so any group id can be used without setting it up
            // first.
            if (!Groups.ContainsKey(groupId))
                Groups.Add(groupId, new SvgGroup());

            Groups[groupId].Add(element);
        }
    }

    public class SvgRectangle : SvgElement
    {
        public const string NodeName = "rect";

        public Rect2D Rectangle { get; set; }

        public Size2D RadiusEdge { get; set; }

        public SvgRectangle()
        {
            Rectangle = Rect2D.Null;
            RadiusEdge = Size2D.Null;
        }

        public override string GetNodeName()
        {
            return NodeName;
        }

        public override SvgElement Copy()
        {
            return new SvgRectangle
            {
                Rectangle = Rectangle,
                RadiusEdge = RadiusEdge
            };
        }
    }

    /// <summary>
    /// A named definition such as a gradient, looked up in SvgFile.Defs by the id used in
    /// SvgStyle.Gradient.
    /// </summary>
    public class SvgDef
    {
        public string Id { get; }

        public SvgDef(string id)
        {
            Id = id;
        }
    }

    public class SvgLinearGradient : SvgDef
    {
        public Point2D FromPoint { get; set; }

        public Point2D ToPoint { get; set; }

        public Color FromColor { get; set; }

        public Color ToColor { get; set; }

        public SvgLinearGradient(string id)
            : base(id)
        {
            FromColor = Color.White;
            ToColor = Color.White;
            FromPoint = Point2D.Null;
            ToPoint = Point2D.Null;
        }
    }

    public class SvgGroup
    {
        public List<SvgElement> Elements;

        public SvgGroup()
        {
            Elements = new List<SvgElement>();
        }

        public void Add(SvgElement element)
        {
            Elements.Add(element);
        }
    }

    public static class SvgHelper
    {
        public static Bitmap ToBitmap(string svgCode, Size2D size)
        {
            // Encoding.ASCII turns each non-ASCII character into '?', so the markup should contain
            // only ASCII text.
            return ToBitmap(Encoding.ASCII.GetBytes(svgCode), size);
        }

        public static Bitmap ToBitmap(Stream stream, Size2D size)
        {
            // The stream is read but not closed here; the caller keeps ownership of it.
            Svg.SvgDocument svg = Svg.SvgDocument.Open<Svg.SvgDocument>(stream);
            // Convert.ToInt32 rounds to the nearest whole pixel, with halves going to the even
            // number.
            return svg.Draw(Convert.ToInt32(size.Width), Convert.ToInt32(size.Height));
        }

        public static Bitmap ToBitmap(byte[] svgData, Size2D size)
        {
            using (var stream = new MemoryStream(svgData))
            {
                Svg.SvgDocument svg = Svg.SvgDocument.Open<Svg.SvgDocument>(stream);
                return svg.Draw(Convert.ToInt32(size.Width), Convert.ToInt32(size.Height));
            }
        }
    }

    public class SvgRootElement : SvgElement
    {
        public const string NodeName = "svg";

        public override string GetNodeName()
        {
            return NodeName;
        }

        public Rect2D ViewBox { get; set; }

        public SvgRootElement()
        {
            ViewBox = Rect2D.Null;
        }

        public override SvgElement Copy()
        {
            // Only a default root is returned; the ViewBox is not carried over.
            return new SvgRootElement();
        }
    }

    /// <summary>
    /// All properties except Gradient are init-only, so a changed style means a new object, often
    /// built with the copy constructor.
    /// </summary>
    public class SvgStyle
    {
        public Color Stroke { get; init; }

        public Color Fill { get; init; }

        public double StrokeWidth { get; init; }

        public float[] StrokeDash { get; init; }

        public string? StrokeLinecap { get; init; }

        public bool IsFilled { get; init; }

        public double FontSize { get; init; }

        public string FontFamily { get; init; }

        public string Gradient { get; set; }

        public SvgStyle()
        {
            // Stroke and Fill keep the default Color and StrokeWidth stays 0; CreatePen still
            // makes a one-pixel pen from that.
            FontFamily = string.Empty;
            StrokeDash = Array.Empty<float>();
            Gradient = string.Empty;
        }

        public SvgStyle(SvgStyle from)
        {
            Stroke = from.Stroke;
            Fill = from.Fill;
            StrokeWidth = from.StrokeWidth;
            IsFilled = from.IsFilled;
            // The line cap is always set to "square" rather than taken from the source.
            StrokeLinecap = "square";
            FontSize = from.FontSize;
            FontFamily = string.Copy(from.FontFamily);
            // The dash array is cloned so the new style does not share it with the source.
            StrokeDash = (float[])from.StrokeDash!.Clone();
            Gradient = from.Gradient;
        }
    }
}
