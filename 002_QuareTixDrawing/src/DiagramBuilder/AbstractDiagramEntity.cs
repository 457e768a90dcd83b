/*
 * Base class for diagram parts that occupy a rectangle: each keeps a top-left Position and a Size,
 * and Bounds rebuilds a DrawingRect from them on every read. Subclasses implement Draw and may
 * override the empty InitSize and InitDraw hooks. In the axis subclass, InitDraw reads Bounds, so
 * the size and position it relies on must be set before it runs.
 */
using System;
using System.Linq;
using QuareTix.Drawing;
using QuareTix.Common;
namespace QuareTix.Drawing.DiagramBuilder
{
    public abstract class AbstractDiagramEntity
    {
        public readonly DiagramProperties _properties;
        private DrawingPoint position;
        private DrawingSize size;
        public abstract void Draw(ModelDrawingContext dc);
        public DrawingPoint Position
        {
            get
            {
                return this.position;
            }
            set
            {
                this.position = value;
            }
        }
        public DrawingSize Size
        {
            get
            {
                return this.size;
            }
            set
            {
                this.size = value;
            }
        }
        public double Height
        {
            get
            {
                return this.Size.CY;
            }
            set
            {
                // Size is a reference type, so this writes into the shared Size object rather than
                // replacing it.
                this.Size.CY = value;
            }
        }
        public double Width
        {
            get
            {
                return this.Size.CX;
            }
            set
            {
                this.Size.CX = value;
            }
        }
        public DrawingRect Bounds
        {
            get
            {
                // The rectangle normalizes its corners into new points, so changing the returned
                // rect never moves this entity.
                return new DrawingRect(this.Position, this.Size);
            }
        }
        public bool Contains(DrawingPoint point)
        {
            return this.Bounds.Contains(point);
        }
        public AbstractDiagramEntity(DiagramProperties properties)
        {
            this.Position = new DrawingPoint(0.0, 0.0);
            this.Size = new DrawingSize(0.0, 0.0);
            this._properties = properties;
        }
        public virtual void InitSize(ModelDrawingContext dc)
        {
        }
        public virtual void InitDraw(ModelDrawingContext dc)
        {
        }
    }
}
