/*
 * Wraps a component's SVG markup fetched through the ResourceLoader, reads its natural size from
 * the third and fourth viewBox values, and inserts the markup into a drawing at a given position
 * and size.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace QuareTix.Drawing.Anlagenbilder
{
    public class DrawingResource {
        DrawingProperties _properties;
        readonly string _name;

        string _svgData;
        public bool HasResource => !string.IsNullOrEmpty(_svgData);

        public Size2D Size { get; private set; }


        public DrawingResource(DrawingProperties properties, string name) {
            _properties = properties;
            _name = name;
            Reload();
        }

        /// <summary>
        /// Runs from the constructor and can be called again; for null or empty markup it returns
        /// early, and Size keeps its previous value.
        /// </summary>
        public void Reload() {
            _svgData = _properties.ResourceLoader.GetComponentSvg(_name);
            if (!HasResource) return;

            // viewBox="0 0 1059.21 1575.26"
            var viewBox = Regex.Match(_svgData, "viewBox=\"([^\"]+)\"").Groups[1].Value.Split(' ');
            Size = new Size2D(double.Parse(viewBox[2], NumberStyles.Number, CultureInfo.InvariantCulture), double.Parse(viewBox[3], NumberStyles.Number, CultureInfo.InvariantCulture));
        }
       
        public void Draw(ModelDrawingContext dc, Point2D position, Size2D size) {
            dc.AddMarkup(_svgData, position, size);
        }
    }
}
