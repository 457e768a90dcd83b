/*
 * Sizes and draws the diagram header, with an optional title in header text and an optional
 * subtitle below it, both centred at the top.
 */
namespace QuareTix.Drawing.Diagrams
{
    public class Title : AbstractDiagramEntity
    {
        public string TitleText { set; get; }
        public string SubTitle { set; get; }
        private bool WithTitle { get { return !string.IsNullOrEmpty(TitleText); } }

        public Title(AbstractDiagramProperties properties)
            : base(properties)
        {
            this.SubTitle = string.Empty;
        }

        public override void InitSize(ModelDrawingContext dc)
        {
            // One default text line plus 10 pixels is always reserved. A title adds a header line;
            // without one, half a default line is added instead.
            double height = 10 + dc.TextLineHeight(_properties.DefaultText);

            if (WithTitle)
            {
                height += dc.TextLineHeight(_properties.HeaderText);
            }
            else
            {
                height += 0.5 * dc.TextLineHeight(_properties.DefaultText);
            }

            this.Size = new Size2D(this.Size.Width, height);
        }

        public override void Draw(ModelDrawingContext dc)
        {
            Point2D point = this.Bounds.CenterTop;

            if (WithTitle)
            {
                dc.AddText(point, this.TitleText, ModelDrawingAnchor.TopCenter, _properties.HeaderText);
                // The subtitle moves down one header line only when a title was drawn.
                point = point.Add(0, dc.TextLineHeight(_properties.HeaderText));
            }

            if (this.SubTitle != string.Empty)
            {
                dc.AddText(point, this.SubTitle, ModelDrawingAnchor.TopCenter, _properties.DefaultText);
            }
        }
    }
}
