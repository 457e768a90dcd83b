using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using QuareTix.Common;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen.Properties;
using QuareTix.GeoTSol.PV;

namespace QuareTix.GeoTSol
{
    public class AboutBoxPresenter
    {
        /// <summary>
        /// Set once in the constructor; every instance method reads and updates the dialog only
        /// through this view.
        /// </summary>
        private readonly IAboutBoxView _view;

        public AboutBoxPresenter(IAboutBoxView view, AboutBoxSeite startseite, bool pageChangeAllowed, bool fullInit = true)
        {
            _view = view;
            _view.SetPresenter(this);

            // With fullInit false only the registration info and start page are set, and the
            // static texts, images and file list are left as they are.
            if (fullInit)
            {
                _view.ProgrammName = GetProgramNameGui();

                _view.ProgrammIcon = Resources.AppIcon.ToBitmap();
                _view.Firmenlogo = Resources.logo_bravomex;

                // The resource string is a format pattern whose placeholder receives the current
                // year from the local clock.
                _view.Copyright = string.Format(Resources.RS_CopyrightDrGardazoDalreRelGmbH, DateTime.Now.Year);

                _view.DateiInfos = GetAppAndLibraryPaths();

                _view.Betriebssystem = Environment.OSVersion.VersionString;
                _view.DotNetVersion = GetNetFrameworkVersionText();
            }

            _view.RefreshRegistrierungsInfos(Preferences.Lizenzierung);
            _view.SetPage(startseite, pageChangeAllowed);
        }

        /// <summary>
        /// Reads the Release value under the .NET Framework 4 full-install key in the 32-bit
        /// registry view of the local machine. Thresholds are tested from highest to lowest and the
        /// first match wins, so a Release of 528040 up to 533319 returns the 4.8 text and 461808
        /// returns the 4.7.2 text. A missing key or value gives the resource text for "not
        /// detected".
        /// </summary>
        private static string GetNetFrameworkVersionText()
        {
            using (Microsoft.Win32.RegistryKey ndpKey = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry32).OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full\\"))
            {
                if (ndpKey != null && ndpKey.GetValue("Release") != null)
                {
                    int releaseKey = (int)ndpKey.GetValue("Release");
                    if (releaseKey >= 533320)
                        return ".NET Framework Version 4.8.1 or later";
                    if (releaseKey >= 528040)
                        return ".NET Framework Version 4.8 or later";
                    if (releaseKey >= 461808)
                        return ".NET Framework Version 4.7.2 or later";
                    if (releaseKey >= 461308)
                        return ".NET Framework Version 4.7.1 or later";
                    if (releaseKey >= 460798)
                        return ".NET Framework Version 4.7 or later";
                    if (releaseKey >= 394802)
                        return ".NET Framework Version 4.6.2 or later";
                    if (releaseKey >= 394254)
                        return ".NET Framework Version 4.6.1 or later";
                    if (releaseKey >= 393295)
                        return ".NET Framework Version 4.6 or later";
                    if (releaseKey >= 379893)
                        return ".NET Framework Version 4.5.2 or later";
                    if (releaseKey >= 378675)
                        return ".NET Framework Version 4.5.1 or later";
                    if (releaseKey >= 378389)
                        return ".NET Framework Version 4.5 or later";
                    // This line should never execute. A non-null release key should mean
                    // that 4.5 or later is installed.
                    return Resources.RS_NetFrameworkVersion45OrLaterNotDetected;
                }
                else
                    return Resources.RS_NetFrameworkVersion45OrLaterNotDetected;
            }
        }

        /// <summary>
        /// Collects the running executable and every *.xml file in the top level of the program
        /// folder, then every *.dll anywhere under its lib subfolder, and adds a Datenbank-Version
        /// entry from FbDataModule. If the same key comes back twice, or Datenbank-Version already
        /// exists, ToDictionary or Add throws.
        /// </summary>
        public static IDictionary<string, string> GetAppAndLibraryPaths()
        {
            var dict = Common.FileHelper.GetFileInfos(Path.GetFileName(Application.ExecutablePath), Preferences.ProgramFolder, SearchOption.TopDirectoryOnly)
                        .Concat(Common.FileHelper.GetFileInfos("*.xml", Preferences.ProgramFolder, SearchOption.TopDirectoryOnly))
                        .Concat(Common.FileHelper.GetFileInfos("*.dll", Path.Combine(Preferences.ProgramFolder, "lib"), SearchOption.AllDirectories))
                        .ToDictionary(x => x.Key, x => x.Value);

            dict.Add("Datenbank-Version", FbDataModule.GetVersion().ToString());

            return dict;
        }

        private static string GetProgramNameGui()
        {
            // Produces "<name>, V<version> (Rel. <release>)"; a trial licence appends the trial
            // resource text with a space on each side.
            string programName = Preferences.ProgramNameGui + ", V" + Preferences.ProgramVersion + " (Rel. " + Preferences.Release + ")";
            if (Preferences.Lizenzierung.Lizenz == Lizenztyp.Testversion)
            {
                programName += " " + Resources.RS_Trialversion + " ";
            }
            return programName;
        }

        public static void ShowLizenzvertrag()
        {
            UrlHelper.OpenWebLink(Preferences.LizenzvertragFullPath);
        }
        
        /// <summary>
        /// A German UI opens the link as given; any other two-letter language code is added as a
        /// path segment, so an English UI turns "link" into "link/en".
        /// </summary>
        public static void LinkClicked(string linkText)
        {
            string language = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;

            if (language == "de")
                UrlHelper.OpenWebLink(linkText);
            else
                UrlHelper.OpenWebLink(linkText + "/" + language);
        }

        public void RegistrierungAendern()
        {
            Preferences.Lizenzierung.ShowRegistrationForm();
            _view.RefreshRegistrierungsInfos(Preferences.Lizenzierung);
        }

        public static void LogoClicked()
        {
            UrlHelper.OpenHomePage();
        }
        /// <summary>
        /// The body holds the program name, OS version, .NET Framework text, licence details and
        /// every GetAppAndLibraryPaths entry, one per line, and is sent as a mailto link to the
        /// support address with the subject Systeminformation.
        /// </summary>
        public static void SendMailWithSystemInformation()
        {
            var message = new System.Text.StringBuilder();
            message.Append(Preferences.ProgramNameFullGui);
            message.AppendLine();
            message.Append(Environment.OSVersion.VersionString);
            message.AppendLine();
            message.Append(".NET Framework: " + GetNetFrameworkVersionText());
            message.AppendLine();
            message.Append(Preferences.Lizenzierung.BuildLicenseDetails());
            message.AppendLine();
            foreach(var pair in GetAppAndLibraryPaths())
            {
                message.Append(pair.Key + ": " + pair.Value);
                message.AppendLine();
            }

            UrlHelper.OpenWebLink("mailto:" + Resources.RS_SupportInfoEmailAdress + "?subject=Systeminformation&body=" + message);
        }

        internal void ChangeNetworkLicenseEnabled()
        {
            // The view's setting goes into the static flag before any licence lookup runs.
            Lizenzierung.NetworkLicenseEnabled = _view.NetworkLicenseEnabled;
            // When network licensing is off, the licence is read with false, and only if that
            // gives KeineRegistrierung is it read again with true.
            if (!Lizenzierung.NetworkLicenseEnabled)
            {
                Preferences.Lizenzierung.GetLizenz(false);
                if (Preferences.Lizenzierung.Lizenz == Lizenztyp.KeineRegistrierung)
                    Preferences.Lizenzierung.GetLizenz(true);
            }
            _view.RefreshRegistrierungsInfos(Preferences.Lizenzierung);
        }

        internal void RefreshLicenseInformation()
        {
            Preferences.Lizenzierung.GetLizenz(false);
            _view.RefreshRegistrierungsInfos(Preferences.Lizenzierung);
        }

        internal void ChangeNetworkLicenseServerUrl()
        {
            // This only changes the setting in memory; it is written to the config file when
            // SaveConfigFile runs, as it does on closing.
            Preferences.Lizenzierung.NetworkLicenseServerUrl = _view.NetworkLicenseServerUrl;
        }

        /// <summary>
        /// On closing, the licence server settings are kept; the caller checks the licence again.
        /// </summary>
        internal void AboutBoxView_FormClosing()
        {
            SaveConfigFile();
        }

        internal void SaveConfigFile()
        {
            Preferences.SaveOptions();
        }
    }
}
