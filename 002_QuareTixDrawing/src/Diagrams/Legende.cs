/*
 * Lays out one label per series in a grid of equal-width cells below the diagram. The order of
 * _labels is the display order, and it is also the order that the move and "first/last" methods
 * work on. InitSize fills in the label texts and sizes and computes the legend height, InitDraw
 * places the labels from their row and column, and Draw draws them.
 */
using QuareTix.Common;
using QuareTix.Common.UnitConversion;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuareTix.Drawing.Diagrams {
	
	public class Legende : AbstractDiagramEntity {
		public const int ABSTAND = 10;
		
		private readonly List<LegendeLabel> _labels;
		private AbstractDiagramProperties _diagramProperties => _properties;

		public Legende(AbstractDiagramProperties properties) : base(properties) {
			this._labels = new List<LegendeLabel>();
		}

		public void Clear() {
			this._labels.Clear();
		}

		public void RemoveLabel(AbstractPlottingReihe reihe) {
			this._labels.RemoveAll(label => reihe == label.Datenreihe);
		}

		public void AddLabel(AbstractPlottingReihe reihe) {
			this._labels.Add(new LegendeLabel(_diagramProperties, reihe));
		}

		/// <summary>
		/// Throws when the path is missing, because FindIndex returns -1. Math.Min keeps the last
		/// label at the end.
		/// </summary>
		public void DatenreiheNachHinten(string path) {
			int index = _labels.FindIndex(lbl => lbl.Datenreihe.Path.Equals(path));
			LegendeLabel label = _labels[index];
			_labels.RemoveAt(index);
			_labels.Insert(Math.Min(_labels.Count, index + 1), label);
		}

		public void DatenreiheNachVorne(string path) {
			int index = _labels.FindIndex(lbl => lbl.Datenreihe.Path.Equals(path));
			LegendeLabel label = _labels[index];
			_labels.RemoveAt(index);
			// Math.Max keeps the first label at the front.
			_labels.Insert(Math.Max(0, index - 1), label);
		}

		public bool DatenreiheIstGanzHinten(string path) {
			// Throws on an empty legend.
			return _labels.Last().Datenreihe.Path.Equals(path);
		}

		public bool DatenreiheIstGanzVorne(string path) {
			return _labels.First().Datenreihe.Path.Equals(path);
		}

		public override void InitSize(ModelDrawingContext dc) {
			if (0 == _labels.Count) {
				// With no labels, the width is reset to 0 as well as the height.
				this.Size = new Size2D(0, 0);
			} else {
				InitLabelSizes(dc);
			}
		}

		private void InitLabelSizes(ModelDrawingContext dc) {
			
			foreach (LegendeLabel label in _labels) {
				AbstractPlottingReihe reihe = label.Datenreihe;
				if (reihe.Aggregation == DatenreiheAggregation.Sum) {
					// Summed series show their total over the Start..Stop range from the
					// properties.
					Double sum = reihe.GetUserValue(_diagramProperties.Start,_diagramProperties.Stop);
					label.Appendix = String.Concat(" (", sum.ToString(format: sum.GetFormatString(1)), " ", reihe.StandardEinheit, ")");
				} else if (reihe.Quantity == Quantity.Dimensionslos) {
					label.Appendix = "";
				} else {
					label.Appendix = String.Concat(" (", reihe.StandardEinheit, ")");
				}
				Size2D appendixSize = dc.TextExtent(label.Appendix, _properties.DefaultTextBold);
				// Width is the label text, plus the appendix, plus the symbol length, plus a
				// 5-unit gap.
				label.Size = dc.TextExtent(label.Datenreihe.LegendeLabel, _properties.DefaultTextBold) + new Size2D((appendixSize.Width + label.LineLength + 5), 0);
			}

			var maxWidth = _labels.Max(label => label.Size.Width);
			// Gives at least one column. With a legend width of 500 and a widest label of 110,
			// this gives floor(490 / 120) = 4 columns.
			var maxParallelLabels = Math.Max(1, (int)Math.Floor((Width - ABSTAND) / (maxWidth + ABSTAND)));
			for (int i = 0; i < _labels.Count; i++) {
				_labels[i].Size = new Size2D(maxWidth, _labels[i].Size.Height);
				_labels[i].Row = i / maxParallelLabels;
				_labels[i].Col = i % maxParallelLabels;
			}
			// Height comes from the row of the last label. With 6 labels in 4 columns there are 2
			// rows, so the height is 10 + 2 * (label height + 10).
			Size = new Size2D(Size.Width, ABSTAND + (_labels.Last().Row + 1) * (_labels[0].Height + ABSTAND));
		}

		public override void InitDraw(ModelDrawingContext dc) {
			foreach (LegendeLabel label in _labels) {
				label.Position = new Point2D(Position.X + ABSTAND + (label.Col * (label.Width + ABSTAND)), Position.Y + ABSTAND + (label.Row * (label.Height + ABSTAND)));
			}
		}

		public override void Draw(ModelDrawingContext dc) {
			foreach (LegendeLabel label in _labels) {
				label.Draw(dc);
			}
		}

		/// <summary>
		/// Returns a fresh list in display order, so changes to the list do not reorder the labels.
		/// </summary>
		public List<AbstractPlottingReihe> Datenreihen => new List<AbstractPlottingReihe>(_labels.Select(lbl => lbl.Datenreihe)).ToList();

		public LegendeLabel GetLabel(Point2D point) {
			// When labels overlap, the first one in display order wins.
			return _labels.FirstOrDefault(lbl => lbl.Bounds.Contains(point));
		}

		public AbstractPlottingReihe GetDatenreihe(Point2D point) {
			return GetLabel(point)?.Datenreihe;
		}

		public bool IsPointOverLabel(Point2D point) {
			foreach (LegendeLabel label in _labels) {
				if (label.Bounds.Contains(point)) return true;
			}
			return false;
		}
	}
}
