/*
 * Heat source component whose image, size and port positions follow the configured
 * WaermequellenTyp. For Luft it is invisible and draws nothing.
 */
using System.Collections.Generic;

namespace QuareTix.Drawing.Anlagenbilder
{
    internal class Waermequelle : DrawingComponent
    {
        private Dictionary<string, DrawingResource> _resources;
        /// <summary>
        /// The type last applied by PrepareDraw, null until the first call.
        /// </summary>
        private string _typ;

        public override string Id => "Waermequelle";
        public override bool PortsMovable => false;
        public override bool Visible => _properties.WaermequellenTyp != "Luft";

        public Waermequelle()
        {
            AddPort(new DrawingPort(this, Direction.Up) { Name = "Austritt"});
            AddPort(new DrawingPort(this, Direction.Up) { Name = "Eintritt"});
        }

        protected override void LoadResourcesInternal()
        {
            _resources = new Dictionary<string, DrawingResource>
            {
                {"Luft",  new DrawingResource(_properties, string.Empty)},
                {"Erdwaermesonden",  new DrawingResource(_properties, "Erdwaermesonde")},
                {"Erdwaermekollektoren",  new DrawingResource(_properties, "Erdkollektor")},
                {"Grundwasser",  new DrawingResource(_properties, "Grundwasser")}
            };
        }

        public override void PrepareDraw()
        {
            // Size and ports are recomputed only when the type has changed since the last call.
            // The first call always does this unless WaermequellenTyp is itself null.
            if (_typ == _properties.WaermequellenTyp)
            {
                return;
            }
            else
            {
                _typ = _properties.WaermequellenTyp;
            }

            // An unknown type throws KeyNotFoundException here, after _typ has already been
            // updated.
            Size = _resources[_typ].Size;


            // Luft has no case, so the ports keep their earlier positions. Example: switching from
            // Erdwaermesonden to Grundwasser moves Eintritt from (0.8, 0) to (0.682, 0.17).
            switch (_typ)
            {
                case "Erdwaermesonden":
                    Ports["Eintritt"].X = 0.8;
                    Ports["Eintritt"].Y = 0;
                    Ports["Austritt"].X = 0.2;
                    Ports["Austritt"].Y = 0.0;
                    break;
                case "Erdwaermekollektoren":
                    Ports["Eintritt"].X = 0.158;
                    Ports["Eintritt"].Y = 0;
                    Ports["Austritt"].X = 0.085;
                    Ports["Austritt"].Y = 0.0;
                    break;
                case "Grundwasser":
                    Ports["Eintritt"].X = 0.682;
                    Ports["Eintritt"].Y = 0.17;
                    Ports["Austritt"].X = 0.317;
                    Ports["Austritt"].Y = 0.17;
                    break;
            }
        }

        protected override void DrawInternal(ModelDrawingContext dc)
        {
            // Reads the cached _typ, so PrepareDraw must run first.
            if (_typ != "Luft")
            {
                _resources[_typ].Draw(dc, Position, Size);
            }
        }
    }
}
