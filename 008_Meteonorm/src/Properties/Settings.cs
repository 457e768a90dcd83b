/*
 * Holds the program's per-user settings in one shared instance. Each property reads and writes the
 * settings store under its own name and casts the stored object back to its declared type. Values
 * missing from user.config come from the DefaultSettingValue strings, converted to the property
 * type. Changes stay in memory until Save is called on Default. Only proxyPassword transforms its
 * value, protecting it on write and unprotecting it on read.
 */
using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;

namespace Meteonorm.Properties
{
    /// <summary>
    /// User settings of the program, kept in the user's user.config. databasePassword opens the
    /// location database (empty: the database has no password); proxyPassword is kept protected
    /// for the current user.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized makes property access on this single instance take a lock, so threads can
        /// share it; the cast holds because the call returns the same instance it was given.
        /// </summary>
        public static Settings Default { get; } = (Settings) Synchronized(new Settings());

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public long CCMIndex
        {
            // The key is the property name through nameof, so renaming a property also renames its
            // entry in user.config, and a value saved under the old name no longer loads. The cast
            // must match the declared type: the default "0" is converted to a long 0 before it
            // reaches here.
            get => (long) this[nameof(CCMIndex)];
            // Assignment only changes the in-memory value; it reaches user.config when Save is
            // called.
            set => this[nameof(CCMIndex)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("meteonorm.log")]
        public string LogFile
        {
            get => (string) this[nameof(LogFile)];
            set => this[nameof(LogFile)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string MDXKey
        {
            get => (string) this[nameof(MDXKey)];
            set => this[nameof(MDXKey)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool SettingsUpgrade
        {
            get => (bool) this[nameof(SettingsUpgrade)];
            // Reads true whenever user.config holds no entry for it, because of the default.
            set => this[nameof(SettingsUpgrade)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string TimeSeriesSubscriptionName
        {
            get => (string) this[nameof(TimeSeriesSubscriptionName)];
            set => this[nameof(TimeSeriesSubscriptionName)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("8.0")]
        public string VersionChannel
        {
            get => (string) this[nameof(VersionChannel)];
            set => this[nameof(VersionChannel)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string currentLanguage
        {
            get => (string) this[nameof(currentLanguage)];
            set => this[nameof(currentLanguage)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string customOutputFormatName
        {
            get => (string) this[nameof(customOutputFormatName)];
            set => this[nameof(customOutputFormatName)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string defaultOutputDirectory
        {
            get => (string) this[nameof(defaultOutputDirectory)];
            set => this[nameof(defaultOutputDirectory)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("2000-01-01")]
        public global::System.DateTime firstLaunch
        {
            get => (global::System.DateTime) this[nameof(firstLaunch)];
            set => this[nameof(firstLaunch)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool firstLaunchOf8
        {
            get => (bool) this[nameof(firstLaunchOf8)];
            set => this[nameof(firstLaunchOf8)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("100")]
        public int locationsSelectionLimit
        {
            // With no stored entry, the default "100" arrives here already converted to the int
            // 100.
            get => (int) this[nameof(locationsSelectionLimit)];
            set => this[nameof(locationsSelectionLimit)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("14")]
        public int demoModeWebservicesDayLimit
        {
            get => (int) this[nameof(demoModeWebservicesDayLimit)];
            set => this[nameof(demoModeWebservicesDayLimit)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool openInfoUrl
        {
            get => (bool) this[nameof(openInfoUrl)];
            set => this[nameof(openInfoUrl)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int outputFormatID
        {
            get => (int) this[nameof(outputFormatID)];
            set => this[nameof(outputFormatID)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool persistOutputFormat
        {
            get => (bool) this[nameof(persistOutputFormat)];
            set => this[nameof(persistOutputFormat)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool proxyEnabled
        {
            get => (bool) this[nameof(proxyEnabled)];
            set => this[nameof(proxyEnabled)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string proxyPassword
        {
            // Stored protected for the current user; the default and a password that older
            // settings kept in clear do not unprotect and read as they are.
            get
            {
                var stored = (string) this[nameof(proxyPassword)];
                try
                {
                    // Both failure paths land in the catch: text that is not Base64 throws while
                    // decoding, and data protected under another Windows user throws in Unprotect.
                    return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(stored), null, DataProtectionScope.CurrentUser));
                }
                catch (Exception)
                {
                    return stored;
                }
            }
            // The password is UTF-8 encoded, protected for the current Windows user with no extra
            // entropy, and stored as Base64. The getter reverses this by calling Unprotect with
            // the same null entropy and the same scope. Protecting the same password twice gives
            // different stored text.
            set => this[nameof(proxyPassword)] = Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(value), null, DataProtectionScope.CurrentUser));
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string proxyPort
        {
            // Kept as text and empty by default, so any numeric use needs parsing by the caller.
            get => (string) this[nameof(proxyPort)];
            set => this[nameof(proxyPort)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string proxyServer
        {
            get => (string) this[nameof(proxyServer)];
            set => this[nameof(proxyServer)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string proxyUsername
        {
            get => (string) this[nameof(proxyUsername)];
            set => this[nameof(proxyUsername)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool saveHorizonFile
        {
            get => (bool) this[nameof(saveHorizonFile)];
            set => this[nameof(saveHorizonFile)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("Meteonorm")]
        public string userConfigurationPath
        {
            get => (string) this[nameof(userConfigurationPath)];
            set => this[nameof(userConfigurationPath)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string databasePassword
        {
            // Read and written as given, without the protection applied to proxyPassword.
            get => (string) this[nameof(databasePassword)];
            set => this[nameof(databasePassword)] = value;
        }
    }
}
