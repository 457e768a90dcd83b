/*
 * Holds the settings every component reads through _properties: SVG style factories, the resource
 * loader and style set, plant options, and fixed dimensions. Each style property builds a new
 * SvgStyle on every read, so a caller can change the returned object without affecting any other
 * caller.
 */
using System.Drawing;
using QuareTix.Drawing.SVG;

namespace QuareTix.Drawing.Anlagenbilder {
    public class DrawingProperties {

        public SvgStyle DefaultVerbindung => new SvgStyle {Stroke = Color.FromArgb(-10921896), StrokeWidth = 3.6};
        public SvgStyle DefaultLinieSchmal => new SvgStyle {Stroke = Color.FromArgb(-10921896), StrokeWidth = 1.8};
        public SvgStyle BoundsRect => new SvgStyle {Stroke = Color.FromArgb(-16777216), StrokeWidth = 1, StrokeDash = new []{2.0f,2.0f}};
        public SvgStyle DefaultText => new SvgStyle {FontFamily = "Segoe", FontSize = 12, Stroke = Color.FromArgb(-16777216), StrokeWidth = 1 };
        public SvgStyle DefaultTextKlein => new SvgStyle {FontFamily = "Segoe", FontSize = 8, Stroke = Color.FromArgb(-16777216), StrokeWidth = 1 };
        public SvgStyle SchwarzGefuellt => new SvgStyle {Fill = Color.FromArgb(-10921896), IsFilled = true};
        public SvgStyle WeissGefuellt => new SvgStyle { Fill = Color.FromArgb(-1), IsFilled = true };
        public SvgStyle TransparentSelection => new SvgStyle { Fill = Color.FromArgb(536870912), IsFilled = true };

        public SvgStyle StyleAbstandGross => new SvgStyle { Fill = Color.FromArgb(-65281), IsFilled = true};
        public SvgStyle StyleAbstandMittel => new SvgStyle { Fill = Color.FromArgb(-16711681), IsFilled = true };
        public SvgStyle StyleAbstandKlein => new SvgStyle { Fill = Color.FromArgb(-16711936), IsFilled = true };

        /// <summary>
        /// Must be set before any DrawingResource is created, because that constructor immediately
        /// calls GetComponentSvg through it.
        /// </summary>
        public AbstractResourceLoader ResourceLoader { get; set; }
        public IDrawingStyles Styles { get; set; }
        public bool MitPhotovoltaik { get; set; }
        public string WaermequellenTyp { get; set; }

        public int AnteilNT { get; set; }

        /// <summary>
        /// AnteilNT is the low-temperature share in percent: 0 makes only MitHT true, 100 makes
        /// only MitNT true, and any value in between makes both true.
        /// </summary>
        public bool MitNT => AnteilNT > 0;
        public bool MitHT => AnteilNT < 100;

        public bool DesignMode { get; set; }

        public double DreiwegeVentilGroesse => 10;
        public double PumpeRadius => 10;
        public double DistanceForHitTest => 5;
        public double RohrAbstandVLRL => 15;
        /// <summary>
        /// WTBreiteGross and WTBreiteKlein are fractions of a tank's width, passed to DrawWT as
        /// breiteAnteil.
        /// </summary>
        public double WTBreiteGross => 0.55;
        public double WTBreiteKlein => 0.2;
        public double AbstandGross => 60;
        public double AbstandMittel => 13;
        public double AbstandKlein => 5;
    }
}
