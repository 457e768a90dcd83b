/*
 * Draws one legend entry: a symbol for the series type in a box LineLength wide at the left, then
 * the legend text plus the appendix. A marked series gets a wider line or the inverted style, and
 * bold text.
 */
using System.Drawing.Drawing2D;
using System.Drawing;
using QuareTix.Drawing.SVG;
using QuareTix.Drawing.DiagramBuilder;

namespace QuareTix.Drawing.Diagrams {
	public class LegendeLabel : AbstractDiagramEntity {
		public const int LINE_TEXT_GAP = 5;
		public string Appendix {
			get;set;
		}
		public AbstractPlottingReihe Datenreihe {
			get; set;
		}
		public int Row {
			get;set;
		}
		public int Col {
			get;set;
		}
		public double LineLength => 20 * _properties.Scaling;

		public LegendeLabel(AbstractDiagramProperties properties, AbstractPlottingReihe datenreihe) : base(properties) {
			this.Datenreihe = datenreihe;
		}

		public override void Draw(ModelDrawingContext dc) {

			Rect2D lineBounds = new Rect2D(Bounds.TopLeft, new Size2D(LineLength, Bounds.Height), YRichtung.Down);
			switch (Datenreihe.DiagramType) {
				case DiagramType.Line: {
					Point2D left = lineBounds.TopLeft.Add(new Point2D(0.0, 0.5) * lineBounds.Size);
					Point2D right = lineBounds.TopLeft.Add(new Point2D(1.0, 0.5) * lineBounds.Size);
					// The legend line is drawn twice as wide as the plot line: 3.4 normally and 6
					// when marked.
					dc.AddLine(left, right, Datenreihe.Style, 2 * (Datenreihe.Marked ? _properties.MarkedLineWidth : _properties.DefaultLineWidth));
				}
				break;
				case DiagramType.Bar: {
					SvgStyle style = Datenreihe.Marked ? Datenreihe.InvertedStyle : Datenreihe.Style;
					// The top and bottom 30% of the box are trimmed, which leaves a bar of the
					// middle 40% of the height.
					Point2D topLeft = lineBounds.TopLeft.Add(0.0, lineBounds.Size.Height * 0.3);
					Point2D bottomRight = lineBounds.BottomRight.Add(0.0, -lineBounds.Size.Height * 0.3);
					dc.AddRectangle(topLeft, bottomRight, style, true);
				}
				break;
				case DiagramType.Dot: {
					SvgStyle style = Datenreihe.Marked ? Datenreihe.InvertedStyle : Datenreihe.Style;
					dc.AddCircle(lineBounds.Center, _properties.DotRadius, style, true);
				}
				break;
				case DiagramType.StackedBar: {
					SvgStyle style = Datenreihe.Marked ? Datenreihe.InvertedStyle : Datenreihe.Style;
					Point2D topLeft = lineBounds.TopLeft.Add(0.0, lineBounds.Size.Height * 0.3);
					Point2D bottomRight = lineBounds.BottomRight.Add(0.0, -lineBounds.Size.Height * 0.3);
					dc.AddRectangle(topLeft, bottomRight, style, true);
				}
				break;
				default:
					// Any other diagram type throws.
					throw new System.ArgumentOutOfRangeException($"Unbekannter Plottingstyle: {Datenreihe.DiagramType.ToString()}");
			}
			SvgStyle tf = Datenreihe.Marked ? _properties.DefaultTextBold : _properties.DefaultText;
			Point2D pt = new Point2D(lineBounds.Right + LINE_TEXT_GAP, Position.Y + ((Size.Height - dc.TextLineHeight(tf)) / 2 ));
			dc.AddText(pt, Datenreihe.LegendeLabel + this.Appendix, ModelDrawingAnchor.TopLeft, tf);
		}
	}
}
