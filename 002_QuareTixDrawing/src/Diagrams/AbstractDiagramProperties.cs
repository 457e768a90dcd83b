using System;
using System.Collections.Generic;
using System.Drawing;
using QuareTix.Drawing.SVG;
using QuareTix.Common;
using System.Collections;
using QuareTix.Drawing.DiagramBuilder;

namespace QuareTix.Drawing.Diagrams {
	/// <summary>
	/// Holds the shared text and line styles and three colour palettes. Bar and StackedBar share
	/// the bar palette.
	/// </summary>
	public abstract class AbstractDiagramProperties {
		private const string DEFAULT_FONT_FAMILY = "Segoe UI";
		private const int DEFAULT_FONT_SIZE = 9;
		private const Double DEFULT_HEADER_FONT_SIZE = 13.5;

		/// <summary>
		/// These styles are not readonly because ScaleFonts replaces them.
		/// </summary>
		public SvgStyle HeaderText = new SvgStyle() { Stroke = Color.Black, FontFamily = DEFAULT_FONT_FAMILY, FontSize = DEFULT_HEADER_FONT_SIZE, StrokeWidth = 1 };
		public SvgStyle DefaultText = new SvgStyle() { Stroke = Color.Black, FontFamily = DEFAULT_FONT_FAMILY, FontSize = DEFAULT_FONT_SIZE, StrokeWidth = 1 };
		public SvgStyle DefaultTextBold = new SvgStyle() { Stroke = Color.Black, FontFamily = DEFAULT_FONT_FAMILY, FontSize = DEFAULT_FONT_SIZE, StrokeWidth = 2 };
		public readonly SvgStyle DefaultLinie = new SvgStyle() { Stroke = Color.FromArgb(Color.Black.ToArgb()), StrokeWidth = 1 };
		public readonly SvgStyle DefaultGitternetzlinie = new SvgStyle() { Stroke = Color.FromArgb(230, 230, 230), StrokeWidth = 0.2 };

		private readonly List<Color> _paletteLine;
		private readonly List<Color> _paletteDot;
		private readonly List<Color> _paletteBar;

		/// <summary>
		/// A true bit means that the palette colour at the same index is free. All bits start as
		/// free.
		/// </summary>
		private readonly BitArray _availableLineColors;
		private readonly BitArray _availableDotColors;
		private readonly BitArray _availableBarColors;

		/// <summary>
		/// Legende reads Start and Stop as the range over which summed series are totalled.
		/// </summary>
		public int Start {
			get;set;
		}
		public int Stop {
			get; set;
		}
		/// <summary>
		/// Set by ScaleFonts. It also scales DotRadius and LegendeLabel.LineLength.
		/// </summary>
		public double Scaling {
			get; private set;
		}
		public double DefaultLineWidth => 1.7;
		public double MarkedLineWidth => 3;
		public double DotRadius => 4 * Scaling;

		/// <summary>
		/// The lengths of the bit arrays are taken from the palette counts here, at construction.
		/// </summary>
		protected AbstractDiagramProperties(List<Color> dotColors, List<Color> lineColors, List<Color> barColors) {
			_paletteDot = dotColors;
			_paletteLine = lineColors;
			_paletteBar = barColors;
			_availableLineColors = new BitArray(_paletteLine.Count, true);
			_availableDotColors = new BitArray(_paletteDot.Count, true);
			_availableBarColors = new BitArray(_paletteBar.Count, true);
			this.Scaling = 1;
		}

		private (BitArray, List<Color>) GetAvailableColors(DiagramType type) {
			switch (type) {
				case DiagramType.Line:
					return (_availableLineColors, _paletteLine);
				case DiagramType.Dot:
					return (_availableDotColors, _paletteDot);
				case DiagramType.Bar:
				case DiagramType.StackedBar:
					return (_availableBarColors, _paletteBar);
				default:
					throw new Exception("DiagramType nicht gefunden.");
			}
		}

		public void ScaleFonts(Double factor) {
			this.Scaling = factor;
			// Sizes are always computed from the default constants, so repeated calls do not
			// compound. A factor of 1.5 gives 13.5 for normal text and 20.25 for the header.
			DefaultText = new SvgStyle(DefaultText) { FontSize = factor * DEFAULT_FONT_SIZE };
			DefaultTextBold = new SvgStyle(DefaultTextBold) { FontSize = factor * DEFAULT_FONT_SIZE };
			HeaderText = new SvgStyle(HeaderText) { FontSize = factor * DEFULT_HEADER_FONT_SIZE };
		}

		public Color GetPaletteBarColor(int index) {
			return _paletteBar[index];
		}

		public List<Color> GetPalette(DiagramType type) {
			switch (type) {
				case DiagramType.Line:
					return _paletteLine;
				case DiagramType.Dot:
					return _paletteDot;
				case DiagramType.Bar:
				case DiagramType.StackedBar:
					return _paletteBar;
				default:
					throw new Exception("DiagramType nicht gefunden.");
			}
		}

		/// <summary>
		/// Hands out the first free colour in palette order and marks it as taken. For example, if
		/// index 0 is taken and index 1 is free, this returns palette[1]. When nothing is free, it
		/// throws.
		/// </summary>
		public Color GetChartColor(DiagramType type) {
			(BitArray availableColors, List<Color> palette) = GetAvailableColors(type);
			for (int i = 0; i < availableColors.Length; i++) {
				if (availableColors[i]) {
					availableColors[i] = false;
					return palette[i];
				}
			}
			throw new Exception("Kein freier Style für Datenreihe gefunden.");
		}

		/// <summary>
		/// Frees every index whose colour equals the given one. A colour that is not in the palette
		/// changes nothing.
		/// </summary>
		public void FreeChartColor(Color color, DiagramType type) {
			(BitArray availableColors, List<Color> palette) = GetAvailableColors(type);
			for (int i = 0; i < availableColors.Length; i++) {
				if (palette[i].Equals(color)) {
					availableColors[i] = true;
				}
			}
		}

		/// <summary>
		/// For each index, the old colour is freed before the new one is reserved. So when oldColor
		/// equals newColor, that colour ends up reserved.
		/// </summary>
		public void SetNewChartColor(Color oldColor, Color newColor, DiagramType type) {
			(BitArray availableColors, List<Color> palette) = GetAvailableColors(type);
			for (int i = 0; i < availableColors.Length; i++) {
				if (palette[i].Equals(oldColor)) {
					availableColors[i] = true;
				}
				if (palette[i].Equals(newColor)) {
					availableColors[i] = false;
				}
			}
		}

		public void FreeAllChartColors() {
			_availableLineColors.SetAll(true);
			_availableDotColors.SetAll(true);
			_availableBarColors.SetAll(true);
		}
	}
}
