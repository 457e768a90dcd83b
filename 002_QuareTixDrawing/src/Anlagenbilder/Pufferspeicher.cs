/*
 * Buffer tank drawn from its SVG resource when one exists, otherwise as the plain gradient-filled
 * tank body with no heat exchangers.
 */
using QuareTix.Drawing.SVG;

namespace QuareTix.Drawing.Anlagenbilder {
    internal class Pufferspeicher : AbstractSpeicher {
        public override string Id => "Pufferspeicher";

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
        }
    }
}
