/*
 * Runs application startup as a fixed sequence. The constructor builds the logger, and OnStartup
 * then upgrades and fills in settings, reads command-line switches and picks the UI language. It
 * goes on to offer updates, check the license and possibly run the welcome and registration
 * dialogs, then writes directory paths into globaldefinitions before creating State and showing
 * the main window. ShutdownMode stays OnExplicitShutdown while these modal dialogs open and close,
 * and becomes OnMainWindowClose only once the main window exists. Unhandled exceptions are logged
 * with platform details and shown with an option to compose a mail, and they end the application;
 * OnExit saves State when startup got far enough to create it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Diagnostics;
using System.Threading;
using System.Globalization;
using System.Windows.Threading;
using System.Runtime.InteropServices;
using Meteonorm.Models;
using Meteonorm.Properties;
using Meteonorm.Helpers.Misc;
using DORLATRA.Shared.Translation;
using DORLATRA.Shared.Logging;
using Meteonorm.Windows;

using WPFCustomMessageBox;
using Serilog;
using mnd_70;

namespace Meteonorm
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        protected const string BugreportURL = "https://secure.solar-data.example/api_v1/bugreport/report";
        protected const string BugreportURLBeta = "https://secure-test.solar-data.example/api_v1/bugreport/report";
        protected const string BugreportEmail = "support@solar-data.example";

        /// <summary>
        /// Assigned only at the end of OnStartup, so it stays null when startup returns early after
        /// launching a downloaded update; OnExit checks for that.
        /// </summary>
        public State State;
        /// <summary>
        /// Created in OnStartup before the license check and later asked for the selection limit
        /// that is passed into State.
        /// </summary>
        public LicenseManager LicenseManager;

        private readonly ILogger _logger;
        public ILogger Logger => _logger;


        static App()
        {
            // Runs once per process and replaces WPF's default en-US Language on every
            // FrameworkElement, so bindings and formatting in the UI follow the current culture's
            // IETF tag.
            FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement),
                new FrameworkPropertyMetadata(
                    System.Windows.Markup.XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag)));
        }


        /// <summary>
        /// The logger is built here, before OnStartup runs, so startup logging, the update and
        /// license steps and the crash handler can all use it; it is also handed to the shared
        /// Logger class.
        /// </summary>
        public App()
        {
            var logFileName = System.IO.Path.Combine(Directories.LogDirectory, Settings.Default.LogFile);
            _logger = new LoggerFactory().CreateLogger(logFileName, Serilog.Events.LogEventLevel.Debug);
            DORLATRA.Shared.Logging.Logger.SetLogger(_logger);
        }


        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);



            // With the default OnLastWindowClose mode, closing the first modal dialog (update,
            // welcome, registration) before any main window exists would end the process; explicit
            // shutdown keeps it alive until the main window is set below.
            Application.Current.ShutdownMode = ShutdownMode.OnExplicitShutdown;
            // Registered early so that a failure in any later startup step reaches the crash
            // handler.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;



            if (Settings.Default.SettingsUpgrade)
            {
                // Settings from previous version were upgraded due to changes in the assembly version.
                // Now load these settings.
                Settings.Default.Upgrade();
                // Upgrade copies the earlier settings values; clearing and saving the flag right
                // afterwards keeps that copy from running again on every launch.
                Settings.Default.SettingsUpgrade = false;
                Settings.Default.Save();
            }

            Directories.CreateUserDirectory();

            LogStartupInfo();

            // Both keys exist with false before the arguments are read, so later code can index
            // them without checking.
            Properties.Add("BetaChannel", false);
            Properties.Add("DevMode", false);

            foreach (string arg in e.Args)
            {


                // Matching ignores case, so /BETA and /Beta both count; unknown arguments are
                // skipped, and a repeated switch just sets true again.
                switch (arg.ToLowerInvariant())
                {
                    case "/beta":
                        Properties["BetaChannel"] = true;
                        _logger.Information("Beta channel engaged.");
                        break;

                    case "/dev":
                        Properties["DevMode"] = true;
                        _logger.Information("Dev mode engaged.");
                        break;
                }
            }

            // Set the language
            TranslationManager translationManager = TranslationManager.Instance;

            
            // An empty saved language means none was chosen; the thread culture's two-letter code
            // is used instead, e.g. "de" for a de-CH culture.
            if (Settings.Default.currentLanguage.Equals(""))
            {
                Settings.Default.currentLanguage = System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName;
                
            }
            
            CultureInfo ci = new CultureInfo(Settings.Default.currentLanguage);
            // Falls back to English when the stored code has no translation, e.g. a stored "ja"
            // without a Japanese translation yields "en"; a name CultureInfo does not recognise
            // throws in the constructor before this check.
            translationManager.CurrentLanguage = translationManager.Languages.Contains(ci) ? ci : new CultureInfo("en");
            


            // Add default value for defaultOutputDirectory on first use
            if (Settings.Default.defaultOutputDirectory == "")
            {
                // Personal resolves to the user's Documents folder, and saving at once keeps this
                // default from being recomputed on later launches.
                Settings.Default.defaultOutputDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                Settings.Default.Save();
            }

            // Set first launch date
            var dateValue = Settings.Default.firstLaunch;
            // Year 1 is DateTime.MinValue, used here to tell that no first-launch date was stored
            // yet; the date is stamped and saved once.
            if (dateValue.Year == 1)
            {
                Settings.Default.firstLaunch = DateTime.Now;
                Settings.Default.Save();
            }

            Models.Directories.PrepareUserAndCommenDataDirectory();


            // Check for updates
            var updateManager = new UpdateManager();
            UpdateInfo updateInfo;
            // As an out parameter, updateInfo is always assigned; the returned bool only says
            // whether a newer version is offered.
            if (updateManager.CheckForUpdate(out updateInfo))
            {
                _logger.Information("Update available: {version}", updateInfo.Version);

                
                var dialog = new UpdateAvailableDialog(updateInfo);
                dialog.ShowDialog();
                // True means the user accepted the download; it is opened and the method returns
                // before State or any main window is created, so OnExit has nothing to save.
                if (dialog.DialogResult == true)
                {
                    Files.OpenFileInExternalApplication(dialog.DownloadedFile);
                    Application.Current.Shutdown();
                    return;
                }
                
            }


            // The info URL is handled even when no update is offered; it opens when openInfoUrl is
            // set or firstLaunchOf8 is still true, and clearing firstLaunchOf8 makes the second
            // case happen once.
            if (updateInfo.InfoUrl != null)
            {
                
                if (Settings.Default.openInfoUrl || Settings.Default.firstLaunchOf8)
                {
                    Files.OpenFileInExternalApplication(updateInfo.InfoUrl);
                }
                Settings.Default.firstLaunchOf8 = false;
                Settings.Default.Save();
            }




            // Activate license
            LicenseManager = new LicenseManager();
            // Any result other than Ok leads to the welcome screen; expired and previous-version
            // results show a notice first, other codes go straight to it.
            var licenseStatus = LicenseManager.LicenseIsValid();
            if (licenseStatus != LicenseErrorCodes.Ok)
            {
                if (licenseStatus == LicenseErrorCodes.LicenseExpired)
                {
                    ShowExpiredTutorialNotice();
                }
                else if (licenseStatus == LicenseErrorCodes.PreviousVersion)
                {
                    ShowOldLicenseDetectedNotice();
                }


                var welcomeScreen = new Welcome();
                welcomeScreen.ShowDialog();

               

                // A new license is saved only when both the welcome screen and the registration
                // dialog return true; cancelling either leaves CurrentLicense unchanged for the
                // demo check below.
                if (welcomeScreen.DialogResult == true)
                {
                    _logger.Information("Attempting registration.");

                    // Show registration dialog
                    var registrationDialog = new RegistrationDialog();
                    registrationDialog.ShowDialog();
                    if (registrationDialog.DialogResult == true)
                    {
                        // The new license is saved before the older one is removed, so a failed
                        // save never leaves the user with neither.
                        LicenseManager.SaveLicense(registrationDialog.NewLicense);
                        _logger.Information("Registration successfull.");


                        //Remove Meteonorm 7 license!
                        LicenseManager.RemoveMeteonorm7License();



                        // Show thank you dialog
                        var tyWindow = new ThankYou(LicenseManager.CurrentLicense);
                        tyWindow.ShowDialog();
                    }    
                }
                
            }

            //Check if there is no license available even after the welcome window (i.e. at least 5 preselected locations have to be selecteble (evaluation version)
            if (LicenseManager.CurrentLicense == null || LicenseManager.CurrentLicense.Type == LicenseType.Demo)
            {
                // Reached with a null or demo license whether or not registration was tried;
                // startup still continues and the message only informs the user.
                _logger.Information("Running in demo mode");
                CustomMessageBox.Show(StringTranslateExtension.Translate("Meteonorm currently runs in demo mode, you will be unable to save output, except for the five preselected favorite locations."), StringTranslateExtension.Translate("Demo mode"), MessageBoxButton.OK, MessageBoxImage.Information);
            }


            // Initialize global configuration
            globaldefinitions.datadir = Directories.DataDirectory + "\\";
            // Every directory is passed on with a trailing backslash appended, after licensing and
            // before the main window is built.
            globaldefinitions.userdir = Directories.UserDirectory + "\\";
            globaldefinitions.outputdir = Directories.OutputDirectory + "\\";
            globaldefinitions.tempdir = Directories.TempDirectory + "\\";



            // Start main window
            State = new State() { MaximumNumberOfSelectedLocations = LicenseManager.GetMaximumNumberOfLocationsFromOption() };
            // State is assigned first, with a selection limit taken from the license, and only
            // then is the main window built.
            var mainWindow = new MainWindow(_logger);
            // Closing the main window now ends the application, replacing the explicit-shutdown
            // mode used during startup.
            Application.Current.ShutdownMode = ShutdownMode.OnMainWindowClose;
            Application.Current.MainWindow = mainWindow;
            
            mainWindow.Show();
        }

        private void ShowExpiredTutorialNotice()
        {
            CustomMessageBox.Show(StringTranslateExtension.Translate("Your tutorial license has expired."),
                                    StringTranslateExtension.Translate("License expired"),
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Hand);
        }

        private void ShowOldLicenseDetectedNotice()
        {
            string buyLink = "https://solar-data.example";

            MessageBoxResult result = CustomMessageBox.ShowYesNo(StringTranslateExtension.Translate("We detected a license for version 7, do you want to go to the page to buy version 8?”"),
                                                                StringTranslateExtension.Translate("Upgrade to the newest version"),
                                                                StringTranslateExtension.Translate("Yes"),
                                                                StringTranslateExtension.Translate("No"),
                                                                MessageBoxImage.Hand);

            // Only Yes opens the purchase page; either answer then continues into the welcome
            // screen.
            if (result == MessageBoxResult.Yes)
            {
                Process.Start(buyLink);
            }
        }





        private void LogStartupInfo()
        {
            // A line of 80 dashes marks the start of each launch in the log.
            _logger.Information(new string('-', 80));
            _logger.Information("Launched Meteonorm {version}", UpdateManager.GetApplicationVersion());
            _logger.Information("Platform {osVersion}, {arch}bit, {culture}",
                Environment.OSVersion,
                Environment.Is64BitOperatingSystem ? 64 : 32,
                CultureInfo.CurrentCulture.Name);
            // The proxy is logged as [server:port] when enabled, e.g. [host:8080], otherwise as a
            // dash.
            _logger.Information("Proxy: {proxyString}", Settings.Default.proxyEnabled ? "["+Settings.Default.proxyServer+":"+Settings.Default.proxyPort+"]" : "-");
        }

        /// <summary>
        /// Builds a summary from the exception message plus its inner message and logs it as fatal
        /// with version and platform fields. It then asks the user to send a mail or close, and
        /// shuts down in the finally block even if the dialog itself throws.
        /// </summary>
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var ex = e.ExceptionObject as Exception;

            string problemType = ex.Message;
            string exceptionText = ex.ToString();

            if (ex.InnerException != null)
                problemType += " - " + ex.InnerException.Message;

            string version = UpdateManager.GetApplicationVersion().ToString();
            string osVersion = Environment.OSVersion.ToString();
            string osArch = Environment.Is64BitOperatingSystem ? "64" : "32";
            string culture = CultureInfo.CurrentCulture.Name;

            // The fields are bundled into one anonymous object so a single fatal log event carries
            // all of them.
            var extraInfo = new { ProblemType = problemType, MeteonormVersion = version, OsVersion = osVersion, OsArch = osArch, Culture = culture, StackTrace = exceptionText };

            _logger.Fatal("A fatal error occurred: {ex}", extraInfo);

            try
            {
                var result = CustomMessageBox.ShowYesNo(
                    "A problem has occured: " + problemType + System.Environment.NewLine +
                    System.Environment.NewLine +
                    "We're sorry about that. Contact us at support@solar-data.example if the problem persists." +
                    System.Environment.NewLine + System.Environment.NewLine +
                    "Please attach the last log file to your message. You can find it by going to the 'Help' menu and choosing 'Show error logs'.",
                    "Meteonorm - Problem",
					"Send _mail",
					"_Close application",
                    MessageBoxImage.Hand);

                if(result == MessageBoxResult.Yes)
                {
                    // EscapeUriString encodes spaces and newlines in the body so they survive in
                    // the mailto link; spaces in the subject are already written as %20.
                    Files.OpenFileInExternalApplication(
                        "mailto:support@solar-data.example?subject=Meteonorm%20" + version + "%20problem&body=" + Uri.EscapeUriString("Hello,\n\nI've encountered the following problem in Meteonorm " + version + " (" + osVersion + ", " + osArch + ", " + culture + "):\n\n\nPLEASE DESCRIBE HERE HOW THE PROBLEM OCCURED!\n\n\n" + problemType + "\n\n"+exceptionText+"\n\n")
                    );
                }
            }
            finally
            {
                Application.Current.Shutdown();
            }
        }


        protected override void OnExit(ExitEventArgs e)
        {
            // State is null when startup ended early, e.g. after launching an update, and nothing
            // is saved then.
            if (this.State != null)
            {
                // Saving the state including passed inputs
                State.SaveStateToDisk();

                
            }
            base.OnExit(e);
        }

        private void Application_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            var comException = e.Exception as COMException;
            // Only a COMException with exactly this HRESULT is marked handled; any other exception
            // keeps WPF's default unhandled-exception behaviour.
            if(comException != null && comException.ErrorCode == unchecked((int)0x800401D0))
            {
                // Silently ignore clipboard errors
                e.Handled = true;
            }
        }
    }
}
