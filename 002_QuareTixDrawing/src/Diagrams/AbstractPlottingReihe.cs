/*
 * Wraps a Datenreihe for plotting. It adds a path, a legend text, a marked flag, a colour and a
 * diagram type to the data, together with the plotted values and their value range. Setting Color
 * or DiagramType rebuilds Style and InvertedStyle. Quantity, unit and aggregation are read from
 * the wrapped data each time they are used.
 */
using QuareTix.Common;
using QuareTix.Common.UnitConversion;
using QuareTix.Drawing.SVG;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using QuareTix.Drawing.DiagramBuilder;

namespace QuareTix.Drawing.Diagrams {
	public abstract class AbstractPlottingReihe  {
		protected int Start;
		protected int Stop;
		private Color _color;
		private DiagramType _representationType;

		public String Path {
			get; set;
		}
		public string LegendeLabel {
			get; set;
		}
		public bool Marked {
			get;set;
		}
		public Color Color {
			get => _color;
			set {
				_color = value;
				SetStyles();
			}
		}
		public SvgStyle Style {
			get; private set;
		}
		public SvgStyle InvertedStyle {
			get; private set;
		}
		public Quantity Quantity => Daten.Quantity;
		public String StandardEinheit => UnitConvert.GetStandardUnit(Quantity).Symbol;
		public DatenreiheAggregation Aggregation => Daten.Aggregation;
		public DiagramType DiagramType {
			get => _representationType;
			set {
				_representationType = value;
				SetStyles();
			}
		}
		public int PlottingCount => PlottingValues.Length;
		public double MinPlottingValue {
			get; private set;
		}
		public double MaxPlottingValue {
			get; private set;
		}
		public double[] PlottingValues { get; protected set; }
		protected Datenreihe Daten {
			get; set;
		}

		public AbstractPlottingReihe(Datenreihe daten) {
			this.Daten = daten;
		}

		/// <summary>
		/// The normal style uses the chosen colour; the marked style fills with its contrast colour.
		/// </summary>
		private void SetStyles() {
			Color color = ColorHelper.SimilarContrastColor(this._color);
			this.Style = new SvgStyle() { Stroke = Color, Fill = Color };
			// The marked style has a black, dashed outline of width 2.
			this.InvertedStyle = new SvgStyle() { StrokeWidth = 2, Stroke = Color.Black, Fill = color, StrokeDash = new[] { 1, 1f } };
		}

		public double CalculateUserValue(int fromIndex, int toIndex) {
			return UnitConvert.ToUserValue(Daten.CalculateSIValue(fromIndex, toIndex), Quantity);
		}

		/// <summary>
		/// Turns the value positions into data indices by integer division by WriteInterval, and
		/// the stop position is exclusive. With a WriteInterval of 60, a start of 0 and a stop of
		/// 3600, this covers indices 0 to 59.
		/// </summary>
		public double GetUserValue(int startValue, int stopValue) {
			int startIndex = startValue / Daten.WriteInterval;
			int stopIndex = (stopValue / Daten.WriteInterval) - 1;
			return UnitConvert.ToUserValue(Daten.CalculateSIValue(startIndex, stopIndex), Quantity);

		}

		/// <summary>
		/// NaN becomes 0, and a range that lies on one side of zero is extended to include zero.
		/// For example, 5..20 becomes 0..20 and -8..-2 becomes -8..0, while -3..4 and 0..0 stay
		/// unchanged.
		/// </summary>
		public void SetMinMaxValues(Double minValue, Double maxValue) {
			MinPlottingValue = double.IsNaN(minValue) ? 0 : minValue;
			MaxPlottingValue = double.IsNaN(maxValue) ? 0 : maxValue;
			if (MinPlottingValue >= 0 && MaxPlottingValue > 0) {
				MinPlottingValue = 0;
			} else if (MinPlottingValue < 0 && MaxPlottingValue <= 0) {
				MaxPlottingValue = 0;
			}
		}
	}
}
