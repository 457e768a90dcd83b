/*
 * Renders a diagram's plot area onto a ModelDrawingContext: the grid, then bar series, then the
 * line and dot series of the left and right Y axes. Values become pixel rows through each axis's
 * PixelProWert and MinValue, counted upward from Position.Y + Size.CY. With monthly resolution the
 * X position follows the seconds of each month; otherwise the points are spaced evenly. Draw reads
 * all three axes, so they must be set first.
 */
namespace QuareTix.Drawing.DiagramBuilder;

using System;
using System.Collections.Generic;
using System.Linq;
using QuareTix.Common;

public class Zeichenflaeche : AbstractDiagramEntity
{
	#region fields

	private YAchse _yAchseRechts;
	private YAchse _yAchseLinks;
	private XAchse _xAchse;

	#endregion

	#region properities

	public YAchse YAchseRechts
	{
		get { return this._yAchseRechts; }
		set { this._yAchseRechts = value; }
	}

	public YAchse YAchseLinks
	{
		get { return this._yAchseLinks; }
		set { this._yAchseLinks = value; }
	}

	public XAchse XAchse
	{
		get { return this._xAchse; }
		set { this._xAchse = value; }
	}

	#endregion

	public Zeichenflaeche(DiagramProperties properties)
		: base(properties)
	{
	}

	#region implementing abstract methods

	public override void InitSize(ModelDrawingContext dc)
	{
	}

	/// <summary>
	/// Drawing order decides what overlaps: bars lie under lines and dots, and right-axis series
	/// are painted over left-axis ones.
	/// </summary>
	public override void Draw(ModelDrawingContext dc)
	{
		this.DrawGrid(dc);

		this.DrawPlottings(dc);

		this.DrawLines(dc, this.YAchseLinks);

		this.DrawDots(dc, this.YAchseLinks);

		this.DrawLines(dc, this.YAchseRechts);

		this.DrawDots(dc, this.YAchseRechts);
	}

	#endregion

	/// <summary>
	/// Horizontal lines come only from the left Y axis, and the zero tickmark gets DefaultLinie
	/// instead of the grid style.
	/// </summary>
	private void DrawGrid(ModelDrawingContext d)
	{
		// Zeichne Gitternetzlinien aus der X-Achse ...
		DrawingPoint po = new DrawingPoint(this.Bounds.Left, this.Bounds.Top);
		DrawingPoint pu = new DrawingPoint(po.X, this.Bounds.Bottom);

		d.DrawLine(po, pu, this._properties.DefaultGitternetzlinie);

		foreach (XTickmark tm in this.XAchse.Tickmarks)
		{
			po = new DrawingPoint(tm.Rechts, this.Bounds.Top);
			pu = new DrawingPoint(po.X, this.Bounds.Bottom);

			d.DrawLine(po, pu, this._properties.DefaultGitternetzlinie);
		}

		// Zeichne Gitternetzlinien aus der linken Y-Achse ...
		foreach (YTickmark tm in this.YAchseLinks.Tickmarks)
		{
			po = new DrawingPoint(this.Bounds.Left, tm.LineFrom.Y);
			pu = new DrawingPoint(this.Bounds.Right, tm.LineFrom.Y);

			d.DrawLine(po, pu, tm.IsZero ? this._properties.DefaultLinie : this._properties.DefaultGitternetzlinie);
		}
	}

	private void DrawPlottings(ModelDrawingContext d, YAchse achse, IEnumerable<PlottingReihe> reihen, int count, ref int count2)
	{
		if (!reihen.Any())
		{
			return;
		}

		// With fewer than 3 pixels per bar, every series switches to its inverted style. For
		// example, a CX of 500 with 4 series of 50 points gives 2.5 pixels per bar.
		bool enoughSpace
			= ((this.Size.CX / (reihen.Count() * reihen.First().PlottingCount)) >= 3.0);

		foreach (PlottingReihe pr in reihen)
		{
			SVG.SvgStyle style
				= (pr.Marked || !enoughSpace) ? pr.InvertedStyle : pr.Style;

			double x = this.Position.X;
			for (int z = 0; z < pr.PlottingCount; z++)
			{
				double px;

				if (this._properties.Aufloesung == Intervall.Monat)
				{
					px = this.XAchse.PixelProWert * z.GetSecondsOfMonth();
				}
				else
				{
					px
						= (this.XAchse.PixelProWert
							* this._properties.Aufloesung.TotalSeconds());
				}

				// Each interval is split into one slot per bar series across both axes. For
				// example, px 30 with count 3 gives pbar 10, so the third series (count2 2) spans
				// x+20 to x+29, and the -1 leaves a one-pixel gap.
				double pbar = px / count;
				double x1 = x + (pbar * count2);
				double x2 = x1 + pbar - 1.0;

				double y1 = this.Position.Y + this.Size.CY - achse.PixelProWert * (pr.PlottingValues[z] - achse.MinValue);
				// y2 is the pixel row of value zero, so bars rise for positive values and hang
				// down for negative ones. The comparisons keep TopLeft above BottomRight.
				double y2 = this.Position.Y + this.Size.CY + achse.PixelProWert * achse.MinValue;

				DrawingRect r
					= new DrawingRect
					{
						TopLeft = new DrawingPoint(x1, (y1 < y2) ? y1 : y2),
						BottomRight = new DrawingPoint(x2, (y1 < y2) ? y2 : y1)
					};

				if (r.TopLeft.IsValid && r.BottomRight.IsValid)
				{
					d.DrawRectangle(r.TopLeft, r.Size, style, true);
				}

				x += px;
			}

			// count2 is passed by ref, so right-axis bars carry on the slot numbering after the
			// left-axis ones.
			count2++;
		}
	}

	private void DrawPlottings(ModelDrawingContext d)
	{
		int count = 0;

		IEnumerable<PlottingReihe> reihen1
			= this.YAchseLinks.Datenreihen.Where((reihe) => reihe.DiagramType == DiagramType.Bar);

		IEnumerable<PlottingReihe> reihen2
			= this.YAchseRechts.Datenreihen.Where((reihe) => reihe.DiagramType == DiagramType.Bar);

		// c is never zero when a series set is drawn, because an empty set returns before any
		// division.
		int c = reihen1.Count() + reihen2.Count();

		this.DrawPlottings(d, this.YAchseLinks, reihen1, c, ref count);

		this.DrawPlottings(d, this.YAchseRechts, reihen2, c, ref count);
	}

	private void DrawDots(ModelDrawingContext d, YAchse achse)
	{
		foreach (PlottingReihe pr in achse.Datenreihen.Where((reihe) => reihe.DiagramType == DiagramType.Dot))
		{
			SVG.SvgStyle style
				= pr.Marked ? pr.InvertedStyle : pr.Style;

			double w = this.Size.CX / pr.PlottingCount;

			for (int z = 0; z < pr.PlottingCount; z++)
			{
				double y
					= this.Position.Y + this.Size.CY - achse.PixelProWert * (pr.PlottingValues[z] - achse.MinValue);

				double x;

				if (this._properties.Aufloesung == Intervall.Monat)
				{
					x = this.Position.X + (z.GetSecondsUntilMidOfMonth() * this.XAchse.PixelProWert);
				}
				else
				{
					// Each dot sits in the middle of slot z; in monthly mode it sits at mid-month
					// instead.
					x = this.Position.X + ((z + 0.5) * w);
				}

				DrawingPoint p = new DrawingPoint(x, y);
				if (p.IsValid)
				{
					d.DrawCircle(p, this._properties.DotRadius, style, true);
				}
			}
		}
	}

	private void DrawLines(ModelDrawingContext d, YAchse achse)
	{
		foreach (PlottingReihe pr in achse.Datenreihen.Where((reihe) => reihe.DiagramType == DiagramType.Line))
		{
			double xabstand = this.Size.CX / pr.PlottingCount;

			double x1
				= this.Position.X + (xabstand / 2.0);

			double y1
				= this.Position.Y + this.Size.CY - achse.PixelProWert * (pr.PlottingValues[0] - achse.MinValue);

			double width
				= (pr.Marked) ? this._properties.MarkedLineWidth : this._properties.DefaultLineWidth;

			// Each segment joins the previous point to point z. A segment with an invalid end is
			// skipped, but x1 and y1 still move on, which leaves a gap in the line.
			for (int z = 1; z < pr.PlottingCount; z++)
			{
				double y2
					= this.Position.Y + this.Size.CY - achse.PixelProWert * (pr.PlottingValues[z] - achse.MinValue);

				double x2;

				if (this._properties.Aufloesung == Intervall.Monat)
				{
					x2
						= this.Position.X + z.GetSecondsUntilMidOfMonth() * this.XAchse.PixelProWert;
				}
				else
				{
					x2 = this.Position.X + ((z + 0.5) * xabstand);
				}

				DrawingPoint p1 = new DrawingPoint(x1, y1);
				DrawingPoint p2 = new DrawingPoint(x2, y2);

				if (p1.IsValid && p2.IsValid)
				{
					d.DrawLine(p1, p2, pr.Style, width);
				}

				x1 = x2;
				y1 = y2;
			}
		}
	}
}
