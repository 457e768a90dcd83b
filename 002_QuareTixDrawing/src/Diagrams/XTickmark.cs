/*
 * One X-axis slot, holding its pixel edges, its value and whether that value's label is drawn; the
 * centre and width are derived from the edges.
 */
namespace QuareTix.Drawing.Diagrams
{
    public class XTickmark
    {
        public int Wert { get; set; }
        public double Links { get; set; }
        public double Mitte { get { return (this.Links + this.Rechts) / 2; } }
        public double Rechts { get; set; }
        public double Breite { get { return this.Rechts - this.Links; } }
        public bool WertAnzeigen { get; set; }
    }
}
