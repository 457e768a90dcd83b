/*
 * Copies the stored application settings into the dialog's controls when it is built, and writes
 * the controls back to the settings in OptionsClosed. The proxy entries are checked by trying to
 * build a WebProxy from them. The proxy is stored as enabled only when its option is checked and
 * that check succeeds. A directory picked with the chooser is saved right away. A new language
 * choice goes at once to the shared TranslationManager, and the owning MainWindow's quick info is
 * then refreshed.
 */
using System;
using System.Net;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Meteonorm.Helpers.Misc;
using Meteonorm.Properties;
using DORLATRA.Shared.Logging;
using DORLATRA.Shared.Translation;

namespace Meteonorm.Windows
{
    /// <summary>
    /// Interaction logic for OptionsDialog.xaml
    /// </summary>
    public partial class OptionsDialog
    {
        private readonly TranslationManager _translationManager;

        public OptionsDialog()
        {
            InitializeComponent();

            userSaveDir.Text = Settings.Default.defaultOutputDirectory;

            // ---- Proxy settings
            proxyNone.IsChecked = !Settings.Default.proxyEnabled;
            proxyConfigured.IsChecked = Settings.Default.proxyEnabled;
            proxyAddress.Text = Settings.Default.proxyServer;
            proxyPort.Text = Settings.Default.proxyPort;
            proxyUsername.Text = Settings.Default.proxyUsername;
            proxyPassword.Password = Settings.Default.proxyPassword;

            // ---- Miscellaneous
            persistOutputFormat.IsChecked = Settings.Default.persistOutputFormat;
            saveHorizonFile.IsChecked = Settings.Default.saveHorizonFile;
            openInfoUrl.IsChecked = Settings.Default.openInfoUrl;

            // ---- Language
            _translationManager = TranslationManager.Instance;
            userLanguage.ItemsSource = _translationManager.Languages;
            // Preselecting the current UI culture can raise the selection handler. That handler
            // returns early when the item equals this culture, so opening the dialog does not
            // reset the language.
            userLanguage.SelectedItem = Thread.CurrentThread.CurrentUICulture;
            
        }

        private void UserSaveDirSelectClick(object sender, RoutedEventArgs e)
        {
            string dir;
            if (!Chooser.ChooseDirectoryModal("Select the default output directory:".Translate(),
                userSaveDir.Text, out dir, this))
                return;

            // The chained assignment updates both the text box and the setting. Save persists the
            // directory immediately instead of waiting for the dialog to close.
            Settings.Default.defaultOutputDirectory = userSaveDir.Text = dir;
            Settings.Default.Save();
        }

        private void OkButtonClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void UserLanguageSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the first added item is read, since the combo box allows a single selection.
            if (e.AddedItems[0].Equals(Thread.CurrentThread.CurrentUICulture))
                return; // hasn't changed

            _translationManager.CurrentLanguage = (System.Globalization.CultureInfo)e.AddedItems[0];
            ((MainWindow) Owner).UpdateQuickinfo();
        }

        private void OptionsClosed(object sender, EventArgs e)
        { 
            Settings.Default.defaultOutputDirectory = userSaveDir.Text;

            // Proxy settings
            bool proxyAvailable;
            if (string.IsNullOrWhiteSpace(proxyAddress.Text))
            {
                proxyAvailable = false;
            }
            else
            {
                try
                {
                    // Building the proxy acts as a check on the entered values. For example, a
                    // port of "abc" makes int.Parse throw, so the catch logs it and leaves the
                    // proxy unavailable.
                    var proxy = new WebProxy(proxyAddress.Text, int.Parse(proxyPort.Text))
                    {
                        Credentials = new NetworkCredential(proxyUsername.Text, proxyPassword.Password)
                    };
                    proxyAvailable = true;
                }
                catch (Exception exception)
                {
                    Logger.Exception(exception);
                    proxyAvailable = false;
                }
            }
            // The address, port, user and password are stored even when the proxy ends up disabled.
            Settings.Default.proxyServer = proxyAddress.Text;
            Settings.Default.proxyPort = proxyPort.Text;
            Settings.Default.proxyUsername = proxyUsername.Text;
            Settings.Default.proxyPassword = proxyPassword.Password;
            // IsChecked is a nullable bool, so comparing it with true turns null into false. A
            // checked option with a blank address still stores false here.
            Settings.Default.proxyEnabled = true == proxyConfigured.IsChecked && proxyAvailable;

            // The same comparison with true maps an unset (null) checkbox to false for these
            // flags.
            Settings.Default.persistOutputFormat = true == persistOutputFormat.IsChecked;
            Settings.Default.saveHorizonFile = true == saveHorizonFile.IsChecked;
            Settings.Default.openInfoUrl = true == openInfoUrl.IsChecked;

            // user language
            Settings.Default.currentLanguage = _translationManager.CurrentLanguage.ToString();

            // One Save call persists every value assigned above.
            Settings.Default.Save();
        }
    }
}
