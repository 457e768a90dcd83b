using System.Drawing;
using System.Windows.Forms;
using QuareTix.GeoTSol.Properties;

namespace QuareTix.GeoTSol
{
    /// <summary>
    /// Renderer für Menüs der GeoTSol
    /// </summary>
    public class MenuRenderer : ToolStripProfessionalRenderer
    {
        #region Overridden ToolStripProfessionalRenderer

        // Text-Farbe
        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            // wenn das Element nicht selektiert ist,
            if (!e.Item.Selected)
            {
                // bei Elementen der obersten Menüebene die Textfarbe zurücksetzen
                if (e.Item.OwnerItem == null && !e.Item.Pressed)
                {
                    // Only unselected, unpressed top-level items get their text colour reset,
                    // undoing the black set while selected.
                    e.Item.ForeColor = Settings.Default.ColorMenuStripText;
                }

                base.OnRenderMenuItemBackground(e);
            }
            else
            {
                //draw the background according to your needs
                Rectangle bounds = new Rectangle(Point.Empty, e.Item.Size);
                // Selected items get a custom fill and border instead of the base rendering, so
                // the default highlight is never drawn for them.
                e.Graphics.FillRectangle(new System.Drawing.SolidBrush(Settings.Default.ColorSelectionBlue), bounds);
                e.Graphics.DrawRectangle(Pens.DimGray, 1, 0, bounds.Width - 2, bounds.Height - 1);

                // Black text keeps the label readable on the selection colour.
                e.Item.ForeColor = System.Drawing.Color.Black;
            }
        }

        #endregion
    }
}
