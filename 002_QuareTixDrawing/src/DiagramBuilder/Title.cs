/*
 * Draws a diagram heading: an optional title line above a line showing the time span from the
 * properties' StartTime to StopTime. InitSize reserves height for the lines that Draw outputs, and
 * both use the same text styles so the two stay in step.
 */
using System;
using QuareTix.Drawing;
using QuareTix.Common;
namespace QuareTix.Drawing.DiagramBuilder
{
    public class Title : AbstractDiagramEntity
    {
        private string titleText;
        public string TitleText
        {
            get
            {
                return this.titleText;
            }
            set
            {
                this.titleText = value;
            }
        }
        private bool HasTitle
        {
            get
            {
                return !string.IsNullOrEmpty(this.TitleText);
            }
        }
        public Title(DiagramProperties properties) : base(properties)
        {
        }
        public override void InitSize(ModelDrawingContext dc)
        {
            // Height is a 10-unit margin plus one default line, plus a header line when there is a
            // title or half a default line without one; with line heights 12 and 16 that gives 38
            // or 28.
            base.Size.CY = 10.0 + (double)dc.TextLineHeight(base._properties.DefaultText);
            if (this.HasTitle)
            {
                base.Size.CY += (double)dc.TextLineHeight(base._properties.HeaderText);
                return;
            }
            base.Size.CY += 0.5 * (double)dc.TextLineHeight(base._properties.DefaultText);
        }
        public override void Draw(ModelDrawingContext dc)
        {
            string startTimeString = TimeHelper.ToString(base._properties.StartTime, StringLookup.StringResolver.LIYV4WYDYL(632751896 ^ 632751426), null);
            // One is taken off StopTime before formatting, so when both values format to the same
            // text only a single value is drawn below.
            string stopTimeString = TimeHelper.ToString(base._properties.StopTime - 1, StringLookup.StringResolver.LIYV4WYDYL(-595421896 << 4 ^ -936816166), null);
            DrawingPoint position = new DrawingPoint(base.Bounds.CenterTop);
            if (this.HasTitle)
            {
                dc.DrawText(position, this.TitleText, ModelDrawingAnchor.TopCenter, base._properties.HeaderText, 0f);
                position.Y += (double)dc.TextLineHeight(base._properties.HeaderText);
            }
            if (startTimeString.Equals(stopTimeString))
            {
                dc.DrawText(position, startTimeString, ModelDrawingAnchor.TopCenter, base._properties.DefaultText, 0f);
                return;
            }
            dc.DrawText(position, startTimeString + StringLookup.StringResolver.LIYV4WYDYL(1802732754 ^ 1802733246) + stopTimeString, ModelDrawingAnchor.TopCenter, base._properties.DefaultText, 0f);
        }
    }
}
