/*
 * Builds a diagram bitmap from a header, a legend, a left and a right y-axis, an x-axis and a
 * plotting area, and keeps the plotted series in a dictionary keyed by path. GetBitmap scales the
 * fonts, lays out every entity in InitSizes, runs InitDraw and then Draw on each into a
 * ModelDrawingContext, and finally renders that model onto a white bitmap. The same series objects
 * are held in the dictionary, in the legend and in the axes' Datenreihen lists, so removing,
 * clearing and reordering series must update all of them together. Subclasses create the entities
 * and implement AddDatenreihe.
 */
using QuareTix.Common;
using QuareTix.Common.UnitConversion;
using QuareTix.Drawing.DiagramBuilder;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;


namespace QuareTix.Drawing.Diagrams {
	public abstract class AbstractDiagramBuilder {

		protected Title _header;
		protected AbstractXAchse _xAchse;
		protected YAchse _yAchseLinks;
		protected YAchse _yAchseRechts;
		protected Legende _legende;
		protected Zeichenflaeche _zeichenflaeche;
		protected AbstractDiagramProperties _properties;
		/// <summary>
		/// Keyed by series path. Every method that indexes this dictionary directly throws
		/// KeyNotFoundException for an unknown path, so callers can check with Exists first.
		/// </summary>
		protected Dictionary<String, AbstractPlottingReihe> _datenreihen;
		/// <summary>
		/// The limit counts the series on both y-axes together.
		/// </summary>
		protected const int MAX_DATASERIES = 8;

		public abstract bool AddDatenreihe(string path, Datenreihe daten);

		public bool WithTitel {
			get;set;
		}
		public bool WithLegend {
			get;set;
		}

		protected AbstractDiagramBuilder() {
		}

		/// <summary>
		/// Reads the unit from the quantity of the first series on each axis only. The list
		/// therefore has zero, one or two entries, with the left axis first when both are used.
		/// </summary>
		public List<Unit> GetYAchsenEinheiten() {
			List<Unit> result = new List<Unit>();
			if (_yAchseLinks.Datenreihen.Any()) {
				result.Add(UnitConvert.GetStandardUnit(_yAchseLinks.Datenreihen[0].Quantity));
			}
			if (_yAchseRechts.Datenreihen.Any()) {
				result.Add(UnitConvert.GetStandardUnit(_yAchseRechts.Datenreihen[0].Quantity));
			}
			return result;
		}

		public bool Exists(string path) {
			return _datenreihen.ContainsKey(path);
		}

		/// <summary>
		/// Compares with == against the combined count of both axes' series, not with &gt;=.
		/// </summary>
		public bool IsMaxCountDataSeries => _yAchseLinks.Datenreihen.Count + _yAchseRechts.Datenreihen.Count == MAX_DATASERIES;

		/// <summary>
		/// The order matters because each height is derived from the ones before it. With a size of
		/// 800x600, a header of 20, a legend of 40 and an x-axis of 30, the y-axes get a height of
		/// 600-20-40-30 = 510 and start at y = 20.
		/// </summary>
		private void InitSizes(ModelDrawingContext dc, Size2D size) {
			_header.Position = new Point2D(0.0, 0.0);
			// The header band is set to 20 before WithTitel is checked, and only InitSize can
			// change that height afterwards.
			_header.Size = new Size2D(size.Width, 20.0);
			if (WithTitel) {
				_header.InitSize(dc);
			}
			
			// With WithLegend off, the legend keeps a height of 0 and sits exactly on the bottom
			// edge.
			_legende.Size = new Size2D(size.Width, 0);
			if (WithLegend) {
				_legende.InitSize(dc);
			}
			_legende.Position = new Point2D(0, size.Height - _legende.Height);

			_xAchse.InitSize(dc);

			_yAchseLinks.Position = new Point2D(0, _header.Height);
			_yAchseLinks.Size = new Size2D(0, size.Height - _header.Height - _legende.Height - _xAchse.Height);
			_yAchseLinks.InitSize(dc);

			// The right axis takes the left axis's height. Its width is known only after InitSize,
			// so its position is set afterwards, flush with the right edge.
			_yAchseRechts.Size = new Size2D(0, _yAchseLinks.Height);
			_yAchseRechts.InitSize(dc);
			_yAchseRechts.Position = new Point2D(size.Width - _yAchseRechts.Width, _yAchseLinks.Position.Y);

			// The x-axis spans the gap between the two y-axes and sits directly above the legend.
			_xAchse.Size = new Size2D(size.Width - _yAchseLinks.Width - _yAchseRechts.Width, _xAchse.Height);
			_xAchse.Position = new Point2D(_yAchseLinks.Width, _legende.Position.Y - _xAchse.Height);

			// The plotting area fills the rectangle bounded by the two y-axes, the header and the
			// x-axis.
			_zeichenflaeche.Position = new Point2D(_yAchseLinks.Width, _header.Height);
			_zeichenflaeche.Size = new Size2D(_xAchse.Width, _yAchseLinks.Height);
		}

		public Bitmap GetBitmap(Size2D size, double fontSkalierung) {

			ModelDrawingContext dc = new ModelDrawingContext(YRichtung.Down);

			// Fonts have to be scaled before InitSizes, because the size calculations measure text
			// with these styles.
			_properties.ScaleFonts(fontSkalierung);
			InitSizes(dc,size);

			//InitDraw
			if (WithTitel) {
				_header.InitDraw(dc);
			}
			_legende.InitDraw(dc);
			_yAchseLinks.InitDraw(dc);
			_yAchseRechts.InitDraw(dc);
			_xAchse.InitDraw(dc);
			_zeichenflaeche.InitDraw(dc);

			//Draw
			_zeichenflaeche.Draw(dc);
			_legende.Draw(dc);
			if (WithTitel) {
				_header.Draw(dc);
			}
			_yAchseLinks.Draw(dc);
			_yAchseRechts.Draw(dc);
			_xAchse.Draw(dc);

			//DrawingContext erzeugen & zeichnen
			Rect2D rect = new Rect2D(Point2D.Null, size, YRichtung.Down);
			// Paper, Screen and View all use one rectangle that starts at the origin and has the
			// requested size.
			DrawingContext hdc = new DrawingContext(YRichtung.Down) { Paper = rect, Screen = rect.Size, View = rect };
			hdc.BeginDraw();
			hdc.Clear(Color.White);
			dc.Draw(hdc);
			return hdc.EndDraw();
		}

		public string Title {
			get { return _header.TitleText; }
			set { _header.TitleText = value; }
		}

		public Color GetColor(string path) {
			return _datenreihen[path].Color;
		}

		public List<Color> GetColorPalette(DiagramType type) {
			return _properties.GetPalette(type);
		}

		public void SetColorAndDiagramtype(string path, Color color, DiagramType type) {
			_datenreihen[path].DiagramType = type;
			// Both the release of the old colour and the reservation of the new one happen in the
			// palette of the given type.
			_properties.SetNewChartColor(_datenreihen[path].Color, color, type);
			_datenreihen[path].Color = color;
		}

		public Color SetDefaultColor(string path, DiagramType type) {
			_datenreihen[path].DiagramType = type;
			// Takes the first free colour of the type's palette, and throws when every colour in
			// it is taken.
			return _datenreihen[path].Color = _properties.GetChartColor(type);
		}

		public DiagramType GetDiagramType(string path) {
			return _datenreihen[path].DiagramType;
		}

		public void SetDiagramType(string path, DiagramType typ) {
			_datenreihen[path].DiagramType = typ;
		}

		public void SetLegendeLabel(string path, string labelText) {
			_datenreihen[path].LegendeLabel = labelText;
		}

		/// <summary>
		/// Moves the series one slot towards the end in the legend and on both axes, so that all
		/// three orders stay in step.
		/// </summary>
		public void DatenreiheNachHinten(string path) {
			_legende.DatenreiheNachHinten(path);
			_yAchseLinks.DatenreiheNachHinten(path);
			_yAchseRechts.DatenreiheNachHinten(path);
		}

		public void DatenreiheNachVorne(string path) {
			_legende.DatenreiheNachVorne(path);
			_yAchseLinks.DatenreiheNachVorne(path);
			_yAchseRechts.DatenreiheNachVorne(path);
		}

		/// <summary>
		/// Answered from the legend's order alone.
		/// </summary>
		public bool DatenreiheIstGanzHinten(string path) {
			return _legende.DatenreiheIstGanzHinten(path);
		}

		public bool DatenreiheIstGanzVorne(string path) {
			return _legende.DatenreiheIstGanzVorne(path);
		}

		/// <summary>
		/// Removes the series from the dictionary, the legend and both axes, and returns its colour
		/// to the palette.
		/// </summary>
		public void RemoveDatenreihe(string path) {
			AbstractPlottingReihe reihe = _datenreihen[path];
			_datenreihen.Remove(path);

			_legende.RemoveLabel(reihe);
			_yAchseLinks.Datenreihen.Remove(reihe);
			_yAchseRechts.Datenreihen.Remove(reihe);
			_properties.FreeChartColor(reihe.Color, reihe.DiagramType);

			// When the left axis becomes empty, all right-axis series move to the left axis. This
			// keeps the left axis in use whenever any axis has series.
			if (_yAchseRechts.Datenreihen.Any() && !_yAchseLinks.Datenreihen.Any()) {
				_yAchseLinks.Datenreihen.AddRange(_yAchseRechts.Datenreihen);
				_yAchseRechts.Datenreihen.Clear();
			}
		}

		public void Clear() {
			_datenreihen.Clear();

			_yAchseLinks.Datenreihen.Clear();
			_yAchseRechts.Datenreihen.Clear();
			_legende.Clear();

			// Marks every colour in all three palettes as free again.
			_properties.FreeAllChartColors();
		}

		/// <summary>
		/// Converts the coordinate sy through each axis that has series. Each value is formatted
		/// with GetFormatString(2) and followed by the axis unit, with the left axis first.
		/// </summary>
		public List<String> GetYAchsenValues(double sy) {
			List<String> yValues = new List<string>();
			if (_yAchseLinks.Datenreihen.Any()) {
				double yLeft = _yAchseLinks.GetValue(sy);
				yValues.Add($"{yLeft.ToString(yLeft.GetFormatString(2))} {_yAchseLinks.Einheit}");
			}

			if (_yAchseRechts.Datenreihen.Any()) {
				double yRight = _yAchseRechts.GetValue(sy);
				yValues.Add($"{yRight.ToString(yRight.GetFormatString(2))} {_yAchseRechts.Einheit}");
			}
			return yValues;
		}

		public void ToggleDatenreiheMarked(string path) {
			AbstractPlottingReihe reihe = _datenreihen[path];
			reihe.Marked = !reihe.Marked;
			// Clears the mark on every other series in the legend, so at most one legend series is
			// marked after a toggle.
			_legende.Datenreihen.Where(d => d != reihe).ToList().ForEach(d => d.Marked = false);
			if (_yAchseRechts.Datenreihen.Contains(reihe)) {
				// Only when the toggled series is on the right axis is the left axis's
				// ExchangeDatenreihen called with the right axis's list.
				_yAchseLinks.ExchangeDatenreihen(_yAchseRechts.Datenreihen);
			}
		}

		public String GetDatenreiheFromLegende(Point2D point) {
			// Returns null when no legend label lies under the point.
			return _legende.GetDatenreihe(point)?.Path;
		}

		public Quantity GetQuantityFromLegende(Point2D point) {
			return _legende.GetDatenreihe(point)?.Quantity;
		}

		public bool HitTest(DiagramBuilder.EntityType entity, Point2D point) {
			switch (entity) {
				case DiagramBuilder.EntityType.XAchse:
					return _xAchse.Contains(point);
				case DiagramBuilder.EntityType.YAchseLinks:
					return _yAchseLinks.Contains(point);
				case DiagramBuilder.EntityType.YAchseRechts:
					return _yAchseRechts.Contains(point);
				case DiagramBuilder.EntityType.Zeichenflaeche:
					return _zeichenflaeche.Contains(point);
				case DiagramBuilder.EntityType.LegendeLabel:
					// Tests the legend's label bounds rather than the legend's own bounds, so
					// space between labels does not count as a hit.
					return _legende.GetLabel(point) != null;
				case DiagramBuilder.EntityType.Header:
					return _header.Contains(point);
				default:
					// Entity values that are not listed here throw.
					throw new ArgumentOutOfRangeException($"Invalid Entity: {entity.ToString()}");
			}
		}
	}
}
