namespace QuareTix.GeoTSol.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.6.0.0")]
    public sealed partial class Settings :
        global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public Settings()
        {
        }

        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e)
        {
        }

        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e)
        {
        }

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("249, 249, 249")]
        public global::System.Drawing.Color ColorBack
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ColorBack"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("151, 151, 151")]
        public global::System.Drawing.Color ColorDarkGrey
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ColorDarkGrey"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("252, 236, 171")]
        public global::System.Drawing.Color ColorDarkYellow
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ColorDarkYellow"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("237, 194, 9")]
        public global::System.Drawing.Color ColorDarkFontYellow
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ColorDarkFontYellow"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("189, 219, 187")]
        public global::System.Drawing.Color ColorGreen
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ColorGreen"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("68, 120, 64")]
        public global::System.Drawing.Color ColorGreenFont
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ColorGreenFont"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("219, 75, 0")]
        public global::System.Drawing.Color ColorRed
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ColorRed"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 166, 117")]
        public global::System.Drawing.Color ColorSoftRed
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ColorSoftRed"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 73, 171")]
        public global::System.Drawing.Color ColorDarkBlue
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ColorDarkBlue"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("138, 177, 229")]
        public global::System.Drawing.Color ColorMiddleBlue
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ColorMiddleBlue"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("238, 244, 248")]
        public global::System.Drawing.Color ColorVeryLightBlue
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ColorVeryLightBlue"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("202, 213, 226")]
        public global::System.Drawing.Color ColorSelectionBlue
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ColorSelectionBlue"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("191, 211, 234")]
        public global::System.Drawing.Color ColorLightBlue
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ColorLightBlue"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("GeoTSOL")]
        public string ProductName
        {
            get
            {
                return ((string)(this["ProductName"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2023")]
        public string ProductMajor
        {
            get
            {
                return ((string)(this["ProductMajor"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string ProductMinor
        {
            get
            {
                return ((string)(this["ProductMinor"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string ProductRelease
        {
            get
            {
                return ((string)(this["ProductRelease"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("198, 132, 63")]
        public global::System.Drawing.Color ColorHeaderText
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ColorHeaderText"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("191, 121, 55")]
        public global::System.Drawing.Color ColorMenuStrip
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ColorMenuStrip"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("230, 230, 230")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Color ColorSplitt
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ColorSplitt"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Beispielstraße 1")]
        public string CompanyAddressLine1
        {
            get
            {
                return ((string)(this["CompanyAddressLine1"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("12345 Musterstadt")]
        public string CompanyAddressLine2
        {
            get
            {
                return ((string)(this["CompanyAddressLine2"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Germany")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string CompanyAddressLine3
        {
            get
            {
                return ((string)(this["CompanyAddressLine3"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CompanyLogoVisible
        {
            get
            {
                return ((bool)(this["CompanyLogoVisible"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public float DeltaXProz
        {
            get
            {
                return ((float)(this["DeltaXProz"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public float DeltaYProz
        {
            get
            {
                return ((float)(this["DeltaYProz"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("info@vendor.example")]
        public string CompanyEmail
        {
            get
            {
                return ((string)(this["CompanyEmail"]));
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("+49-(0)30-555 0100-11")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string CompanyFax
        {
            get
            {
                return ((string)(this["CompanyFax"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("252, 236, 171")]
        public global::System.Drawing.Color ColorHeader
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ColorHeader"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("www.vendor.example")]
        public string CompanyInternet
        {
            get
            {
                return ((string)(this["CompanyInternet"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("+49-(0)30-555 0100-0")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string CompanyPhone
        {
            get
            {
                return ((string)(this["CompanyPhone"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("238, 223, 194")]
        public global::System.Drawing.Color ColorPrjStatusHeader
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ColorPrjStatusHeader"]));
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("172, 175, 180")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Color ColorTxtBorder
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ColorTxtBorder"]));
            }
            set
            {
                this["ColorTxtBorder"] = ((global::System.Drawing.Color)(value));
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("151, 151, 151")]
        public global::System.Drawing.Color ColorGrpBorder
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ColorGrpBorder"]));
            }
            set
            {
                this["ColorGrpBorder"] = ((global::System.Drawing.Color)(value));
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("61, 91, 134")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Color ColorGrpCaption
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ColorGrpCaption"]));
            }
            set
            {
                this["ColorGrpCaption"] = ((global::System.Drawing.Color)(value));
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Drawing.Color ColorContent
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ColorContent"]));
            }
            set
            {
                this["ColorContent"] = ((global::System.Drawing.Color)(value));
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("GeoT*SOL")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ProductNameGui
        {
            get
            {
                return ((string)(this["ProductNameGui"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("GeoTSOL")]
        public string ProductNameForUpdateServer
        {
            get
            {
                return ((string)(this["ProductNameForUpdateServer"]));
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("Gardazo Software GmbH")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string Company
        {
            get
            {
                return ((string)(this["Company"]));
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("249, 249, 249")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Color ColorOutputArea
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ColorOutputArea"]));
            }
            set
            {
                this["ColorOutputArea"] = ((global::System.Drawing.Color)(value));
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public global::System.Drawing.Color ColorInputArea
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ColorInputArea"]));
            }
            set
            {
                this["ColorInputArea"] = ((global::System.Drawing.Color)(value));
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("231, 231, 231")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Color ColorLightGray
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ColorLightGray"]));
            }
            set
            {
                this["ColorLightGray"] = ((global::System.Drawing.Color)(value));
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public global::System.Drawing.Color ColorMenuStripText
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ColorMenuStripText"]));
            }
            set
            {
                this["ColorMenuStripText"] = ((global::System.Drawing.Color)(value));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("226, 11, 20")]
        public global::System.Drawing.Color ColorGardazoRed
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ColorGardazoRed"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10, 47, 81")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public global::System.Drawing.Color ColorGardazoDarkBlue
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ColorGardazoDarkBlue"]));
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("0, 120, 188")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public global::System.Drawing.Color ColorGardazoLightBlue
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ColorGardazoLightBlue"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("248, 172, 24")]
        public global::System.Drawing.Color ColorGardazoYellow
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ColorGardazoYellow"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("179, 64, 7")]
        public global::System.Drawing.Color ColorGardazoBrown
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ColorGardazoBrown"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("53, 181, 179")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public global::System.Drawing.Color ColorGardazoTurquoise
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ColorGardazoTurquoise"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127, 127, 127")]
        public global::System.Drawing.Color ColorGardazoGray
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ColorGardazoGray"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 82, 204")]
        public global::System.Drawing.Color ColorGardazoPink
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ColorGardazoPink"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("47, 153, 47")]
        public global::System.Drawing.Color ColorGardazoGreen
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ColorGardazoGreen"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("140, 66, 175")]
        public global::System.Drawing.Color ColorGardazoPurple
        {
            get
            {
                return ((global::System.Drawing.Color)(this["ColorGardazoPurple"]));
            }
        }
    }
}
