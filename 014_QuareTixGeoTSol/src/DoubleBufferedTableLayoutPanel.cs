/*
 * Table layout panel whose constructor switches on double buffering for the whole panel.
 */
namespace QuareTix.GeoTSol
{
    using System.Windows.Forms;

    public class DoubleBufferedTableLayoutPanel : TableLayoutPanel
    {
        public DoubleBufferedTableLayoutPanel()
            : base()
        {
            this.DoubleBuffered = true;
        }
    }
}
