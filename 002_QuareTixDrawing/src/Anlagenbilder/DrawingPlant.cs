/*
 * Holds the components of one plant drawing, keyed by name, and the connections between their
 * ports. Draw clears a reused model context and draws the visible components. It then rebuilds
 * every connection's segments, gives each connection the horizontal segments of all connections to
 * place crossings, and draws the connections before rendering the result to the target context.
 * The selection properties keep at most one component, port and intermediate point selected,
 * mirroring the choice in each object's own flag. HitTest searches ports, then component bounds,
 * then intermediate points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuareTix.Drawing.SVG;
using Svg;

namespace QuareTix.Drawing.Anlagenbilder
{
    public class DrawingPlant
    {
        /// <summary>
        /// Reused across Draw calls and cleared at the start of each one.
        /// </summary>
        private readonly ModelDrawingContext _modelContext;
        private DrawingPort _selectedPort;
        private (DrawingConnection, int) _selectedIntermediatePoint;
        private DrawingComponent _selectedComponent;

        public DrawingPlant(string id, DrawingProperties properties)
        {
            AnlageID = id;
            this.Properties = properties;
            Components = new Dictionary<string, DrawingComponent>();
            Connections = new List<DrawingConnection>();
            _modelContext = new ModelDrawingContext(YRichtung.Down);
            _selectedComponent = null;
        }

        public Dictionary<string, DrawingComponent> Components { get; }
        public List<DrawingConnection> Connections { get; }
        public string AnlageID { get; }
        public DrawingProperties Properties { get; }

        public void ReloadResources()
        {
            Components.Values.ToList().ForEach(c => c.ReloadResources());
        }

        public void PrepareDraw()
        {
            foreach (var c in Components.Values)
            {
                c.PrepareDraw();
            }
        }

        public void Draw(DrawingContext dc)
        {
            _modelContext.Clear();

            foreach (var component in Components.Values)
            {
                if (component.Visible)
                {
                    component.Draw(_modelContext);
                }
            }

            foreach (var connection in Connections)
            {
                // All connections must have fresh segments before any crossings are added, because
                // AddCrossings reads the segments of every connection.
                connection.InitSegments();
            }

            // Gathers the horizontal segments of all connections, including each connection's own,
            // into one shared list.
            var horizontal_segments = Connections.SelectMany(c => c.Verbindung)
                .Where(s => s.Typ == SegmentTyp.Horizontal).ToList();
            
            foreach (var connection in Connections)
            {
                connection.Verbindung.AddCrossings(horizontal_segments);
            }
            

            foreach (var connection in Connections)
            {
                connection.Draw(_modelContext);
            }

            _modelContext.Draw(dc);
        }

        /// <summary>
        /// Takes the minimum and maximum over visible components and over the intermediate points
        /// of connections whose two ends are both visible. DoNotSave components count only in
        /// design mode. The maximum X and maximum Y each get 10 extra units. If nothing qualifies,
        /// the extremes keep their MaxValue and MinValue starting values.
        /// </summary>
        public Rect2D GetBounds()
        {
            double fMinX = double.MaxValue;
            double fMaxX = double.MinValue;
            double fMinY = double.MaxValue;
            double fMaxY = double.MinValue;

            foreach (var component in this.Components.Values)
            {
                if (component.Visible && (Properties.DesignMode || !component.DoNotSave))
                {
                    var bounds = component.Bounds;
                    fMinX = Math.Min(fMinX, bounds.Left);
                    fMaxX = Math.Max(fMaxX, bounds.Right);
                    fMinY = Math.Min(fMinY, bounds.Top);
                    fMaxY = Math.Max(fMaxY, bounds.Bottom);
                }
            }

            foreach (var c in Connections)
            {
                if (c.Port_1.Component.Visible && c.Port_2.Component.Visible)
                {
                    foreach (var p in c.IntermediatePoints)
                    {
                        fMinX = Math.Min(fMinX, p.X);
                        fMaxX = Math.Max(fMaxX, p.X);
                        fMinY = Math.Min(fMinY, p.Y);
                        fMaxY = Math.Max(fMaxY, p.Y);
                    }
                }
            }

            return new Rect2D(fMinX, fMaxY + 10, fMaxX + 10, fMinY);
        }

        public void ClipToBounds(bool onlyVisibleComponents, double margin)
        {
        }

        /// <summary>
        /// Stops at the first hit and writes it into info; on no hit, info is left unchanged. For
        /// each component in dictionary order, movable ports within 5 units come first. Then
        /// zero-width components are tested against bounds inflated by DistanceForHitTest, and
        /// other components against plain bounds. Intermediate points are checked only when no
        /// component was hit.
        /// </summary>
        public void HitTest(HitTestInfo info)
        {
            foreach (var component in Components.Values)
            {
                if (component.PortsMovable)
                {
                    foreach (var port in component.Ports.Values)
                    {
                        if ((port.Position - info.PaperPos).Length < 5)
                        {
                            info.Component = component;
                            info.Port = port;
                            return;
                        }
                    }
                }

                if (component.Bounds.Width == 0)
                {
                    // Linie
                    if (!component.Bounds.InflateAll(Properties.DistanceForHitTest).Contains(info.PaperPos))
                        continue;
                    info.Component = component;
                    return;
                }
                else
                {
                    if (component.Bounds.Contains(info.PaperPos))
                    {
                        info.Component = component;
                        return;
                    }
                }
            }

            foreach (var c in Connections)
            {
                int found = c.HitTestIntermediatePoint(info.PaperPos);
                if (found >= 0)
                {
                    info.IntermediatePoint = (c, found);
                    return;
                }
            }
        }

        /// <summary>
        /// Expects the "component.port" form produced by DrawingPort.FullName. For example,
        /// "P1.Ein" resolves to Components["P1"].Ports["Ein"]. An unknown name throws
        /// KeyNotFoundException, and a name without a dot leaves pp with one element, so pp[1]
        /// throws.
        /// </summary>
        public DrawingPort GetPort(string name)
        {
            var pp = name.Split(new char[] {'.'});
            return Components[pp[0]].Ports[pp[1]];
        }

        /// <summary>
        /// Goes through the setters so the Selected flags and the focused index are cleared on the
        /// objects themselves.
        /// </summary>
        public void DeselectAll()
        {
            SelectedComponent = null;
            SelectedPort = null;
            SelectedIntermediatePoint = (null, -1);
        }

        /// <summary>
        /// Setting the same port does nothing. Otherwise the old port's flag is cleared and the new
        /// one's flag is set; null only deselects.
        /// </summary>
        public DrawingPort SelectedPort
        {
            get => _selectedPort;

            set
            {
                if (_selectedPort == value)
                    return;

                if (_selectedPort != null)
                {
                    _selectedPort.Selected = false;
                    _selectedPort = null;
                }

                if (value != null)
                {
                    _selectedPort = value;
                    _selectedPort.Selected = true;
                }

            }
        }

        /// <summary>
        /// Pushes the index into the connection's FocusedIntermediatePoint. Replacing or clearing
        /// the selection resets the previous connection's index to -1.
        /// </summary>
        public (DrawingConnection, int) SelectedIntermediatePoint
        {
            get => _selectedIntermediatePoint;

            set
            {
                if (_selectedIntermediatePoint.Item1 == value.Item1 && _selectedIntermediatePoint.Item2 == value.Item2)
                    return;

                if (_selectedIntermediatePoint.Item1 != null)
                {
                    _selectedIntermediatePoint.Item1.FocusedIntermediatePoint = -1;
                    _selectedIntermediatePoint = (null, -1);
                }

                if (value.Item1 != null)
                {
                    _selectedIntermediatePoint = value;
                    _selectedIntermediatePoint.Item1.FocusedIntermediatePoint = value.Item2;
                }
            }
        }

        /// <summary>
        /// Works like SelectedPort, but for the component's Selected flag.
        /// </summary>
        public DrawingComponent SelectedComponent
        {
            get => _selectedComponent;

            set
            {
                if (_selectedComponent == value)
                    return;

                if (_selectedComponent != null)
                {
                    _selectedComponent.Selected = false;
                    _selectedComponent = null;
                }

                if (value != null)
                {
                    _selectedComponent = value;
                    _selectedComponent.Selected = true;
                }
            }
        }
    }
}
