/*
 * Borderless splash window that stays out of the taskbar and opens centred on the screen, drawn
 * through SplashWorker's layered window.
 */
using System.Linq.Expressions;
using System.Windows.Forms;
using QuareTix.GeoTSol.Properties;

namespace QuareTix.GeoTSol
{
    public class FormSplash : SplashWorker
    {
        public FormSplash()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
