/*
 * Holds one chart series of a profile: result path, diagram type and color, with XML storing the
 * color as an HTML string through ColorHtml.
 */
using QuareTix.Drawing;
using QuareTix.Drawing.DiagramBuilder;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace QuareTix.GeoTSol
{
	public class ProfilDatenreihe
	{
		/// <summary>
		/// Pfadname der Datenreihe
		/// </summary>
		public string Path { get; set; }

		public QuareTix.Drawing.DiagramBuilder.DiagramType DiagramType { get; set; }

		public string ColorHtml
		{
			get { return ColorHelper.ToHtml(Color); }
			set { Color = ColorHelper.FromHtml(value); }
		}

		[System.Xml.Serialization.XmlIgnore]
		public Color Color { get; set; }

		public ProfilDatenreihe Copy()
		{
			// MemberwiseClone gives a shallow copy, so field values are carried over as they
			// stand.
			return (ProfilDatenreihe)this.MemberwiseClone();
		}
	}
}
