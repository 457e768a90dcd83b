/*
 * Fills the About window's texts once, in its constructor. It shows the translated version label
 * with the executing assembly's version, the licence holder or a demo notice, and the user and
 * data directories on two lines.
 */
using System.Reflection;
using System.Windows;
using DORLATRA.Shared.Translation;
using Meteonorm.Models;

namespace Meteonorm.Windows
{
    /// <summary>
    /// Shows the program version, the licence in use and the data directories.
    /// </summary>
    public partial class About : Window
    {
        public About()
        {
            InitializeComponent();
            VersionText.Text = "Version".Translate() + " " + Assembly.GetExecutingAssembly().GetName().Version;
            var licenseManager = ((App) Application.Current).LicenseManager;
            var license = licenseManager.CurrentLicense;
            // In demo mode the holder, type and serial are not shown.
            LicenseText.Text = licenseManager.IsInDemoMode()
                ? "Demo mode".Translate()
                : string.Format("{0} {1} ({2}), {3}", license.PreName, license.Name, license.Type, license.Serial);
            DirectoriesText.Text = Directories.UserDirectory + "\n" + Directories.DataDirectory;
        }
    }
}
