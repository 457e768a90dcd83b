/*
 * Defines the common base for drawable plant components. Each component has a position, a size, a
 * direction, free-form string attributes and named ports placed relative to its bounds.
 * InitAfterLoad stores the shared DrawingProperties, builds a DrawingResource from the component's
 * Id, runs the subclass hook and then ReloadResources, which can take the size from the resource.
 * Draw always lets the subclass draw first. In design mode only, it then overlays the bounds, the
 * selection and port markers. The protected helpers draw arrows, three-way valves and pumps in the
 * shared styles.
 */
using System.Collections.Generic;
using System.Linq;
using QuareTix.Common;
using QuareTix.Drawing.SVG;
using Svg;

namespace QuareTix.Drawing.Anlagenbilder
{
    public abstract class DrawingComponent
    {
        /// <summary>
        /// Stays null until InitAfterLoad runs. Draw and every drawing helper read it, so
        /// InitAfterLoad must come before any drawing.
        /// </summary>
        protected DrawingProperties _properties;
        /// <summary>
        /// Not set by the constructor, so HasResource and DrawResource throw a
        /// NullReferenceException until InitAfterLoad has built it.
        /// </summary>
        private DrawingResource _resource;
        /// <summary>
        /// Holds the extra attributes that the serializer does not read into dedicated properties.
        /// Writing the same name again replaces the earlier value.
        /// </summary>
        private readonly Dictionary<string, string> _attributes;

        protected DrawingComponent()
        {
            _attributes = new Dictionary<string, string>();
            Ports = new Dictionary<string, DrawingPort>();
        }

        public abstract string Id { get; }
        public string Name { get; set; }
        public Point2D Position { get; set; }
        public Size2D Size { get; set; }
        /// <summary>
        /// The rectangle takes Position as its corner and Size as its extent, with the y axis
        /// pointing down. It is rebuilt on each access, so it always follows moves and size
        /// changes.
        /// </summary>
        public Rect2D Bounds => new Rect2D(Position, Size, YRichtung.Down);
        public Direction Richtung { get; set; }
        public virtual bool Visible => true;
        public bool Selected { get; set; }
        public abstract bool PortsMovable { get; }
        public virtual bool DoNotSave => false;
        public Dictionary<string, DrawingPort> Ports { get; private set; }

        /// <summary>
        /// When a resource exists, it is reloaded first and, if it has content, its size replaces
        /// Size. The subclass hook runs afterwards, so it sees the updated size. Before
        /// InitAfterLoad, only the hook runs.
        /// </summary>
        public void ReloadResources()
        {
            if (_resource != null)
            {
                _resource.Reload();
                if (_resource.HasResource)
                {
                    Size = _resource.Size;
                }
            }
            LoadResourcesInternal();
        }

        protected virtual void LoadResourcesInternal()
        {
        }

        public abstract void PrepareDraw();

        protected bool HasResource => _resource.HasResource;

        public void Move(Point2D offset)
        {
            Position = Position.Add(offset);
        }

        /// <summary>
        /// The properties and the resource are assigned before the subclass hook so the hook can
        /// use them. ReloadResources runs last, after the hook.
        /// </summary>
        public void InitAfterLoad(DrawingProperties properties)
        {
            _properties = properties;
            _resource = new DrawingResource(_properties, Id);

            InitAfterLoadInternal();
            ReloadResources();
        }

        protected virtual void InitAfterLoadInternal()
        {
        }

        /// <summary>
        /// Adds a new name or overwrites the value for an existing one. Duplicates never raise an
        /// error.
        /// </summary>
        public void AddOrUpdateAttribute(string name, string value)
        {
            _attributes[name] = value;
        }

        public Dictionary<string, string> GetAttributes()
        {
            // Returns a copy, so callers such as the serializer can iterate it without affecting
            // the component's own dictionary.
            return new Dictionary<string, string>(_attributes);
        }

        protected bool TryGetAttribute(string name, out string value)
        {
            return _attributes.TryGetValue(name, out value);
        }

        /// <summary>
        /// The component's own content is drawn first. The bounds outline and the selection overlay
        /// are skipped for DoNotSave components. Port markers appear only when the ports are
        /// movable: a hollow circle with a coordinate label for the selected port, a filled circle
        /// for the others.
        /// </summary>
        public void Draw(ModelDrawingContext dc)
        {
            DrawInternal(dc);

            if (_properties.DesignMode)
            {
                if (!DoNotSave)
                {
                    dc.AddRectangle(Bounds, _properties.BoundsRect);
                }

                if (Selected && !DoNotSave)
                {
                    dc.AddRectangle(Bounds, _properties.TransparentSelection);
                }

                if (PortsMovable)
                {
                    foreach (DrawingPort port in Ports.Values)
                    {
                        if (port.Selected)
                        {
                            dc.AddCircle(port.Position, 5, _properties.DefaultLinieSchmal);

                            ModelDrawingAnchor anchor;
                            // Picks the label corner from the port's side and its relative
                            // coordinate. For example, a port on the Up side with X = 0.7 uses
                            // BottomRight, while X = 0.3 uses BottomLeft. Any other direction
                            // value throws.
                            switch (port.Direction)
                            {
                                case Direction.Up:
                                    anchor = port.X > 0.5 ? ModelDrawingAnchor.BottomRight : ModelDrawingAnchor.BottomLeft;
                                    break;
                                case Direction.Right:
                                    anchor = port.Y > 0.5 ? ModelDrawingAnchor.BottomRight : ModelDrawingAnchor.TopRight;
                                    break;
                                case Direction.Down:
                                    anchor = port.X > 0.5 ? ModelDrawingAnchor.TopRight : ModelDrawingAnchor.TopLeft;
                                    break;
                                case Direction.Left:
                                    anchor = port.Y > 0.5 ? ModelDrawingAnchor.BottomLeft : ModelDrawingAnchor.TopLeft;
                                    break;
                                default:
                                    throw new System.NotImplementedException();
                            }

                            // Shows the relative coordinates with three decimals, for example
                            // "0.250/1.000" for X = 0.25 and Y = 1.
                            dc.AddText(port.Position, $"{port.X:f3}/{port.Y:f3}", anchor,
                                _properties.DefaultTextKlein);
                        }
                        else
                        {
                            dc.AddCircle(port.Position, 5, _properties.SchwarzGefuellt);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts an absolute length into a fraction of the width. For example, 30 on a width of
        /// 120 gives 0.25. A zero width yields an infinite or NaN result from double division.
        /// </summary>
        protected double XToRelative(double x)
        {
            return x / this.Size.Width;
        }

        protected double YToRelative(double y)
        {
            return y / this.Size.Height;
        }

        protected void AddPort(DrawingPort port)
        {
            Ports.Add(port.Name, port);
        }

        /// <summary>
        /// The template is an arrow of unit length along +y. Its tip is at (0, 0.5), its head is
        /// 0.6 wide at y = 0, and its shaft is 0.2 wide down to y = -0.5. The template is scaled by
        /// length and then rotated by the angle chosen for richtung.
        /// </summary>
        protected void DrawPfeil(ModelDrawingContext dc,
            Point2D center, double length,
            Direction richtung)
        {
            double d = 0.2;
            double d2 = 0.6;

            var templatePoints = new[]
            {
                new Vector2D(0.0, 0.5),
                new Vector2D(-d2 / 2, 0.0),
                new Vector2D(-d / 2, 0.0),
                new Vector2D(-d / 2, -0.5),
                new Vector2D(d / 2, -0.5),
                new Vector2D(d / 2, 0.0),
                new Vector2D(d2 / 2, 0.0),
            };

            int winkel;

            // Down is the unrotated template; the other directions rotate it by 90, 180 or 270
            // degrees. Any other value throws ArgumentException.
            switch (richtung)
            {
                case Direction.Down:
                    winkel = 0;
                    break;
                case Direction.Left:
                    winkel = 90;
                    break;
                case Direction.Up:
                    winkel = 180;
                    break;
                case Direction.Right:
                    winkel = 270;
                    break;
                default:
                    throw new System.ArgumentException();
            }

            var points = templatePoints
                .Select(p =>
                {
                    // Each template point is scaled first and then rotated around the center. With
                    // length 20, the tip ends up 10 units from center.
                    return center + (p * length).Rotate(MathHelper.Deg2Rad(winkel));
                });

            dc.AddPolygon(points.ToArray(), new SvgStyle(_properties.SchwarzGefuellt) {IsFilled = true});
        }

        /// <summary>
        /// Draws one triangle for each side except the side named by richtung. For example,
        /// richtung Left clears links, so only the triangles for the right, lower and upper sides
        /// are drawn.
        /// </summary>
        protected void DrawDreiWegeVentil(ModelDrawingContext dc, Point2D center, Direction richtung)
        {
            bool links = richtung != Direction.Right;
            bool rechts = richtung != Direction.Left;
            bool unten = richtung != Direction.Down;
            bool oben = richtung != Direction.Up;

            // The arrays are filled in pairs in the order left, right, lower, upper. With exactly
            // one flag false, the six slots end up filled.
            Point2D[] points = new Point2D[6];
            int i = 0;
            double dx = _properties.DreiwegeVentilGroesse;

            if (links)
            {
                points[i] = center.Add(-dx, dx / 2);
                points[i + 1] = center.Add(-dx, -dx / 2);
                i = i + 2;
            }

            if (rechts)
            {
                points[i] = center.Add(dx, dx / 2);
                points[i + 1] = center.Add(dx, -dx / 2);
                i = i + 2;
            }

            if (unten)
            {
                points[i] = center.Add(-dx / 2, -dx);
                points[i + 1] = center.Add(dx / 2, -dx);
                i = i + 2;
            }

            if (oben)
            {
                points[i] = center.Add(-dx / 2, dx);
                points[i + 1] = center.Add(dx / 2, dx);
            }

            // A white square with half-width dx is drawn behind the triangles first, so nothing
            // underneath shows through the valve.
            dc.AddRectangle(new Rect2D(center.X - dx, center.Y + dx, center.X + dx, center.Y - dx),
                _properties.WeissGefuellt);

            dc.AddPolygon(new[] {center, points[0], points[1]}, _properties.SchwarzGefuellt);
            dc.AddPolygon(new[] {center, points[2], points[3]}, _properties.SchwarzGefuellt);
            dc.AddPolygon(new[] {center, points[4], points[5]}, _properties.SchwarzGefuellt);
        }

        protected void DrawResource(ModelDrawingContext dc)
        {
            // Draws the loaded resource into the rectangle given by Position and Size.
            _resource.Draw(dc, Position, Size);
        }

        /// <summary>
        /// Draws a white disc of radius PumpeRadius. The outline is inset by half its stroke width
        /// so the stroke stays within radius r. A filled triangle is added with one vertex at 0.85
        /// r along the rotated x axis and the other two behind the center, rotated by the angle the
        /// context gives for richtung.
        /// </summary>
        public void DrawPumpe(ModelDrawingContext dc, Point2D center, Direction richtung)
        {
            double winkel = dc.GetWinkel(richtung);
            double r = _properties.PumpeRadius;

            dc.AddCircle(center, r, _properties.WeissGefuellt);
            dc.AddCircle(center, r - _properties.DefaultLinieSchmal.StrokeWidth / 2, _properties.DefaultLinieSchmal);

            Vector2D v1 = new Vector2D(r * 0.85, 0);
            Vector2D v2 = new Vector2D(-0.51 * r * 0.85, -0.81 * r * 0.85);
            Vector2D v3 = new Vector2D(-0.51 * r * 0.85, 0.81 * r * 0.85);

            Point2D p1 = center + v1.Rotate(winkel);
            Point2D p2 = center + v2.Rotate(winkel);
            Point2D p3 = center + v3.Rotate(winkel);

            dc.AddPolygon(new[] {p1, p2, p3}, _properties.SchwarzGefuellt);
        }

        protected abstract void DrawInternal(ModelDrawingContext dc);
    }
}
