/*
 * Base for x-axes: it holds the tick mark list and requires subclasses to build the ticks and to
 * report tick widths and positions in pixels.
 */
using System;
using System.Collections.Generic;

namespace QuareTix.Drawing.Diagrams {
	
	public abstract class AbstractXAchse : AbstractDiagramEntity {
		protected const int TICKMARK_LENGTH = 10;

		protected abstract void InitTickmarks(ModelDrawingContext dc);
		public abstract Double TickmarkBreiteInPixel(Int32 tickmarkNumber = -1);
		public abstract Double TickmarkPositionInPixel(Int32 tickmarkNumber = -1);

		protected AbstractXAchse(AbstractDiagramProperties properties) : base(properties) {
			Tickmarks = new List<XTickmark>();
		}

		public List<XTickmark> Tickmarks {
			get; protected set;
		}
	}
}
