/*
 * Storage component with fixed ports. It draws its resource image if present, and otherwise the
 * generic tank with a single DrawWT coil.
 */
namespace QuareTix.Drawing.Anlagenbilder
{
    internal class SpeicherMonovalent : AbstractSpeicher
    {
        public override string Id => "SpeicherMonovalent";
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
            // The coil spans the Y values of the Unten outlet and inlet ports.
            DrawWT(dc, Ports["WTUntenAustritt"].Position.Y, Ports["WTUntenEintritt"].Position.Y, _properties.WTBreiteGross, false);
        }
    }
}
