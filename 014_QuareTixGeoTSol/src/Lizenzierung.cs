/*
 * Decides which license type the program runs under and exposes what that type permits. The
 * constructor builds the local license control Cp and a background thread for network licensing.
 * GetLizenz then takes one of two paths. The network path resumes the thread and waits for its
 * answer. The local path suspends the thread and validates through Cp. The network switch and
 * server URL live in a small XML file under the all-users folder, which is read or rewritten on
 * every property access rather than cached.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using QuareTix.GeoTSol.Deklarationen.Properties;
using QuareTix.Lm;


namespace QuareTix.GeoTSol
{
    public class Lizenzierung
    {
        /// <summary>
        /// Starts as KeineRegistrierung and is only upgraded by GetLizenz.
        /// </summary>
        private Lizenztyp _lizenzTyp;
        private readonly Cp _control;
        private LicenseValues _info;
        /// <summary>
        /// Created once and reused. Its thread starts in its own constructor but stays blocked
        /// until GetLizenz resumes it.
        /// </summary>
        private readonly NetworkLicenseBackgroundThread _backgroundThread;

        public Lizenztyp Lizenz
        {
            get { return _lizenzTyp; }
            private set { _lizenzTyp = value; }
        }

        public LicenseValues Info
        {
            get { return _info; }
            private set { _info = value; }
        }

        public Lizenzierung()
        {
            Lizenz = Lizenztyp.KeineRegistrierung;

            // Read LicenseValues configuration  
            var config = new CpConfiguration(ObfuscatedDeclarations.ObfuscatedStringLiteral4)
            {
                Culture = System.Threading.Thread.CurrentThread.CurrentCulture,
                ProgramName = Preferences.ProgramNameFullGui,
                Logo = Resources.WizModernImage_IS
            };
            _control = new Cp(config);

            // NetworkLicenseServerUrl reads the config file here, so the thread gets the URL
            // stored at construction, or an empty string if there is no file. Later changes reach
            // it through that property's setter.
            _backgroundThread = new NetworkLicenseBackgroundThread {ServerUrl = NetworkLicenseServerUrl, ProgramName = Preferences.ProgramName, ProgramVersion = Preferences.ProgramVersion};
        }

        public bool IsTestversion => Lizenz == Lizenztyp.Testversion;

        public void GetLizenz(bool withGui)
        {
            if (DebugMode.IsActive)
            {
                // Debug mode skips the server and Cp entirely and grants a full license with a
                // maintenance date of yesterday. UpdatesAllowed still returns true in debug mode
                // because it checks DebugMode first.
                Info = new LicenseValues {Maintenance = DateTime.Now.AddDays(-1)};
                Lizenz = Lizenztyp.Vollversion;

                return;
            }

            // Reset first, so any path that doesn't assign a type, such as a failed or rejected
            // network request, leaves the program without a license.
            Lizenz = Lizenztyp.KeineRegistrierung;

            if (NetworkLicenseEnabled)
            {
                try
                {
                    // Resume wakes the thread, and the empty loop then spins on the calling thread
                    // until the thread writes a Status other than RequestInProgress.
                    _backgroundThread.Resume();

                    do
                    {
                    } while (_backgroundThread.Status == NetworkLicenseStatus.RequestInProgress);

                    // Only Valid grants a license. InvalidServerResponse shows a notice, and any
                    // other status leaves KeineRegistrierung without a message.
                    switch (_backgroundThread.Status)
                    {
                        case NetworkLicenseStatus.Valid:
                            Lizenz = Lizenztyp.Netzwerk;
                            break;
                        case NetworkLicenseStatus.InvalidServerResponse:
                            SimpleMessageBox.Show(Resources.RS_ImMomentKeineLizenzVerfuegbar, Resources.RS_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            break;
                    }
                }
                catch
                {
                    // An exception while resuming or waiting is shown as a connection error
                    // instead of propagating, and the license stays unregistered.
                    SimpleMessageBox.Show(Resources.RS_KeineVerbindungZumLizenzserver, Resources.RS_Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                if (!_backgroundThread.Suspended)
                {
                    // The network thread is stopped so it does not keep requesting licenses while
                    // a local license is in use.
                    _backgroundThread.Suspend();
                }

                // withGui decides whether Cp may show its validation dialog or must check
                // silently.
                Info = withGui ? _control.ValidateWithGui() : _control.ValidateSilent();

                if (Info.IsTimeVersion())
                {
                    // A time-limited license needs both registration and a maintenance date still
                    // in the future. For example, a registered license whose maintenance ended
                    // yesterday becomes ZeitversionAbgelaufen.
                    if (Info.Registered && Info.Maintenance > DateTime.Now)
                        Lizenz = Lizenztyp.Zeitversion;
                    else
                        Lizenz = Lizenztyp.ZeitversionAbgelaufen;
                }
                else
                {
                    // Registration takes precedence over the trial period, and once the trial has
                    // ended the result falls back to KeineRegistrierung.
                    if (Info.Registered)
                        Lizenz = Lizenztyp.Vollversion;
                    else if (Info.IsInTrialTime)
                        Lizenz = Lizenztyp.Testversion;
                    else
                        Lizenz = Lizenztyp.KeineRegistrierung;
                }
            }
        }

        public void Release()
        {
            // Close sends a release request to the server and then blocks until the background
            // thread has ended.
            _backgroundThread.Close();
        }

        private static string GetNetworkLicenseConfigFilePath()
        {
            return Path.Combine(Preferences.GeoTSOLAllUsersFolder, ObfuscatedDeclarations.ObfuscatedStringLiteral5);
        }

        internal void ShowRegistrationForm()
        {
            _control.ShowRegistrationForm();
        }

        /// <summary>
        /// FileMode.Create truncates any existing file and writes a default NetzwerkLizenz,
        /// disabled with an empty URL. The setters call this only when the file is missing.
        /// </summary>
        private static void CreateLicenseConfiguration()
        {
            using (var fileStream = new FileStream(GetNetworkLicenseConfigFilePath(), FileMode.Create))
            {
                var netLizenz = new NetzwerkLizenz();
                var ser = new XmlSerializer(typeof(NetzwerkLizenz));

                ser.Serialize(fileStream, netLizenz);
            }
        }

        public static bool NetworkLicenseEnabled
        {
            get
            {
                // A missing file means disabled. Every read opens and deserializes the file again,
                // so edits on disk take effect at the next access.
                if (!File.Exists(GetNetworkLicenseConfigFilePath()))
                {
                    return false;
                }

                var configSerializer = new XmlSerializer(typeof(NetzwerkLizenz));

                using (var stream = new FileStream(GetNetworkLicenseConfigFilePath(), FileMode.Open))
                {
                    return ((NetzwerkLizenz) configSerializer.Deserialize(stream)).Enabled;
                }
            }
            set
            {
                var configSerializer = new XmlSerializer(typeof(NetzwerkLizenz));

                if (!File.Exists(GetNetworkLicenseConfigFilePath()))
                {
                    CreateLicenseConfiguration();
                }

                NetzwerkLizenz config;

                // Read-modify-write: only Enabled changes, so the stored ServerURL survives. The
                // read stream is closed before the file is reopened for rewriting.
                using (var stream = new FileStream(GetNetworkLicenseConfigFilePath(), FileMode.Open))
                {
                    config = (NetzwerkLizenz) configSerializer.Deserialize(stream);
                    config.Enabled = value;
                }

                using (var stream = new FileStream(GetNetworkLicenseConfigFilePath(), FileMode.Create))
                {
                    configSerializer.Serialize(stream, config);
                }
            }
        }

        /// <summary>
        /// The network case appends its label without a line break. The local case writes one line
        /// each for license kind, serial, name and maintenance date, taken from the Info of the
        /// last local validation.
        /// </summary>
        internal StringBuilder BuildLicenseDetails()
        {
            var sb = new StringBuilder();

            if (NetworkLicenseEnabled)
            {
                sb.Append(Resources.RS_Netzwerklizenz);
            }
            else
            {
                sb.AppendLine(Resources.RS_Einzelplatzlizenz);
                sb.AppendLine(Resources.RS_Seriennummer + ": " + Info.Registration.Serial);
                sb.AppendLine(Resources.RS_Name + ": " + Info.Registration.UserName);
                sb.AppendLine(Resources.RS_WartungBis + ": " + Info.Maintenance.ToShortDateString());
            }

            return sb;
        }

        public string NetworkLicenseServerUrl
        {
            get
            {
                if (!File.Exists(GetNetworkLicenseConfigFilePath()))
                {
                    // Returns an empty string rather than null when no config file exists.
                    return "";
                }

                var configSerializer = new XmlSerializer(typeof(NetzwerkLizenz));

                using (var stream = new FileStream(GetNetworkLicenseConfigFilePath(), FileMode.Open))
                {
                    return ((NetzwerkLizenz) configSerializer.Deserialize(stream)).ServerURL;
                }
            }
            set
            {
                var configSerializer = new XmlSerializer(typeof(NetzwerkLizenz));

                if (!File.Exists(GetNetworkLicenseConfigFilePath()))
                {
                    CreateLicenseConfiguration();
                }

                NetzwerkLizenz netLizenz;

                using (var stream = new FileStream(GetNetworkLicenseConfigFilePath(), FileMode.Open))
                {
                    netLizenz = (NetzwerkLizenz) configSerializer.Deserialize(stream);
                    netLizenz.ServerURL = value;
                }

                using (var stream = new FileStream(GetNetworkLicenseConfigFilePath(), FileMode.Create))
                {
                    configSerializer.Serialize(stream, netLizenz);
                }

                // Also hands the new URL to the running thread, so the next request uses it
                // without recreating the thread.
                _backgroundThread.ServerUrl = value;
            }
        }


        public bool UpdatesAllowed
        {
            get
            {
                if (DebugMode.IsActive)
                {
                    return true;
                }

                // Full and time licenses allow updates while maintenance is now or later; for
                // example, maintenance ending in one hour still allows them. A network license
                // always allows updates, and any other type never does.
                return Lizenz switch
                {
                    Lizenztyp.Vollversion or Lizenztyp.Zeitversion => (Info.Maintenance >= DateTime.Now),
                    Lizenztyp.Netzwerk => true,
                    _ => false
                };
            }
        }

        /// <summary>
        /// Ist der Programmstart mit vorhandener Lizenz zulässig?
        /// </summary>
        /// <returns>true, wenn Programmstart zulässig</returns>
        public bool ProgramStartAllowed => DebugMode.IsActive || new[] {Lizenztyp.Netzwerk, Lizenztyp.Testversion, Lizenztyp.Vollversion, Lizenztyp.Zeitversion}.Contains(Lizenz);
    }
}
