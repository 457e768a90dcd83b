/*
 * Base for every diagram part: it holds a position and a size in y-down coordinates and derives
 * Bounds from them for hit tests. The builder calls InitSize, then InitDraw, then Draw, and only
 * Draw must be overridden.
 */
using System.Drawing.Drawing2D;
using System.Drawing;
using System;

namespace QuareTix.Drawing.Diagrams {
	
	public abstract class AbstractDiagramEntity {
		protected readonly AbstractDiagramProperties _properties;

		public Point2D Position {
			get; set;
		}
		public Size2D Size {
			get; set;
		}
		public double Height => Size.Height;
		public double Width => Size.Width;
		public Rect2D Bounds => new Rect2D(Position, Size, YRichtung.Down);

		public AbstractDiagramEntity(AbstractDiagramProperties properties) {
			Position = new Point2D(0, 0);
			Size = Size2D.Null;
			_properties = properties;
		}

		public bool Contains(Point2D point) {
			return Bounds.Contains(point);
		}

		public virtual void InitSize(ModelDrawingContext dc) { }
		public virtual void InitDraw(ModelDrawingContext dc) { }
		public abstract void Draw(ModelDrawingContext dc);
	}
}
