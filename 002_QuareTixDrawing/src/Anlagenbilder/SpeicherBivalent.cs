/*
 * Storage component with fixed ports. It draws its resource image when one exists, and otherwise
 * the generic tank with two DrawWT coils.
 */
namespace QuareTix.Drawing.Anlagenbilder
{
    internal class SpeicherBivalent : AbstractSpeicher
    {
        public override string Id => "SpeicherBivalent";
        public override bool PortsMovable => false;

        public override void PrepareDraw()
        {
            base.PrepareDraw();
        }

        protected override void DrawInternal(ModelDrawingContext dc)
        {
            if (HasResource)
            {
                DrawResource(dc);
                return;
            }

            DrawSpeicher(dc);
            // Each coil spans the Y values of its outlet and inlet ports, first the Oben pair and
            // then the Unten pair.
            DrawWT(dc, Ports["WTObenAustritt"].Position.Y, Ports["WTObenEintritt"].Position.Y, _properties.WTBreiteGross, false);
            DrawWT(dc, Ports["WTUntenAustritt"].Position.Y, Ports["WTUntenEintritt"].Position.Y, _properties.WTBreiteGross, false);
        }
    }
}
