/*
 * Combination tank: it uses its SVG resource if one exists, otherwise the generic tank body with
 * two heat exchangers.
 */
using QuareTix.Drawing.SVG;

namespace QuareTix.Drawing.Anlagenbilder {
    class Kombispeicher : AbstractSpeicher {
        public override string Id => "Kombispeicher";

        public override bool PortsMovable => false;

        public override void PrepareDraw() {
            base.PrepareDraw();
        }

        protected override void DrawInternal(ModelDrawingContext dc) {
            if(HasResource) {
                DrawResource(dc);
                return;
            }
            DrawSpeicher(dc);
            // DrawWT takes the lower y first; a narrow, half-transparent exchanger spans Y 0.10 to
            // 0.60, and a wide, opaque one spans 0.60 to 0.90.
            DrawWT(dc, Ports["WTUntenEintritt"].Position.Y, Ports["Links90"].Position.Y, _properties.WTBreiteKlein, true);
            DrawWT(dc, Ports["WTUntenAustritt"].Position.Y, Ports["WTUntenEintritt"].Position.Y, _properties.WTBreiteGross, false);

        }
    }
}
