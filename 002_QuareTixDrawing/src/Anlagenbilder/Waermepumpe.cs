/*
 * Heat pump component whose image is chosen by the configured WaermequellenTyp. It has seven ports
 * and reports them as movable.
 */
using System.Collections.Generic;

namespace QuareTix.Drawing.Anlagenbilder
{
    internal class Waermepumpe : DrawingComponent
    {
        private Dictionary<string, DrawingResource> _resources;

        public override string Id => "Waermepumpe";
        public override bool PortsMovable => true;

        public Waermepumpe()
        {
            AddPort(new DrawingPort(this, Direction.Left) { Name = "QuelleEintritt", X = 0, Y = 0.25 });
            AddPort(new DrawingPort(this, Direction.Left) { Name = "QuelleAustritt", X = 0, Y = 0.75 });
            AddPort(new DrawingPort(this, Direction.Right) { Name = "SenkeEintritt", X = 1.0, Y = 0.6 });
            AddPort(new DrawingPort(this, Direction.Right) { Name = "SenkeAustritt", X = 1.0, Y = 0.4 });
            AddPort(new DrawingPort(this, Direction.Up) { Name = "KesselEintritt", X = 0.4, Y = 0.0 });
            AddPort(new DrawingPort(this, Direction.Up) { Name = "KesselAustritt", X = 0.6, Y = 0.0 });
            AddPort(new DrawingPort(this, Direction.Up) { Name = "PVAnschluss", X = 0.1, Y = 0.0 });
        }

        protected override void LoadResourcesInternal()
        {
            // Keys are the WaermequellenTyp values. The three non-Luft sources share the
            // WaermepumpeSole image, but each gets its own DrawingResource.
            _resources = new Dictionary<string, DrawingResource>
            {
                {"Luft",  new DrawingResource(_properties, "WaermepumpeLuft")},
                {"Erdwaermesonden",  new DrawingResource(_properties, "WaermepumpeSole")},
                {"Erdwaermekollektoren",  new DrawingResource(_properties, "WaermepumpeSole")},
                {"Grundwasser",  new DrawingResource(_properties, "WaermepumpeSole")}
            };
        }

        public override void PrepareDraw()
        {
            // Must run after LoadResourcesInternal. A type missing from the map throws
            // KeyNotFoundException, and DrawInternal looks up the same key.
            Size = _resources[_properties.WaermequellenTyp].Size;
        }

        protected override void DrawInternal(ModelDrawingContext dc)
        {
            _resources[_properties.WaermequellenTyp].Draw(dc, Position, Size);
        }
    }
}
