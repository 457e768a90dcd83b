namespace QuareTix.GeoTSol.Properties
{
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        ///   Bietet eine Standardinstanz für statische Methodenaufrufe für die Klasse
        ///   "Resources".
        /// </summary>
        internal Resources()
        {
        }

        /// <summary>
        ///   Gibt die zwischengespeicherte, von dieser Klasse verwendete ResourceManager-Instanz zurück.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("QuareTix.GeoTSol.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen
        ///   Threads für alle Ressourcenzuordnungen, die diese stark typisierte
        ///   Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap betriebsweise
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("betriebsweise", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap kollektor
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("kollektor", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap kollektor_ch
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("kollektor_ch", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap kollektor_ro
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("kollektor_ro", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap projektdaten
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("projektdaten", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap projektdaten_ch
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("projektdaten_ch", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap projektdaten_ro
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("projektdaten_ro", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap grafik
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("grafik", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap help
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("help", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap kopfzeile_logo_geotsol
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("kopfzeile_logo_geotsol", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap linkpfeil_willkomenseite
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("linkpfeil_willkomenseite", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap logo_bravomex
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("logo_bravomex", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap logo_bravomex_registrierung
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("logo_bravomex_registrierung", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap logo_gardazo_software1
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("logo_gardazo_software1", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Meldung_Warnung
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Meldung_Warnung", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap suche
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("suche", resourceCulture)));
            }
        }

        internal static byte[] GardazoWait
        {
            get
            {
                return ((byte[])(ResourceManager.GetObject("GardazoWait", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap x
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("x", resourceCulture)));
            }
        }

        internal static string RS_WpEnergieAufWW
        {
            get
            {
                return ResourceManager.GetString("RS_WpEnergieAufWW", resourceCulture);
            }
        }

        internal static string RS_KesselEnergieAufHK
        {
            get
            {
                return ResourceManager.GetString("RS_KesselEnergieAufHK", resourceCulture);
            }
        }

        internal static string RS_SolarEnergieAufWW
        {
            get
            {
                return ResourceManager.GetString("RS_SolarEnergieAufWW", resourceCulture);
            }
        }

        internal static string RS_ZusatzheizerEnergieAufHK
        {
            get
            {
                return ResourceManager.GetString("RS_ZusatzheizerEnergieAufHK", resourceCulture);
            }
        }

        internal static string RS_VerlusteSolarspeicher
        {
            get
            {
                return ResourceManager.GetString("RS_VerlusteSolarspeicher", resourceCulture);
            }
        }

        internal static string RS_EnergieInGesamt
        {
            get
            {
                return ResourceManager.GetString("RS_EnergieInGesamt", resourceCulture);
            }
        }

        internal static string RS_EnergieHeizkreis
        {
            get
            {
                return ResourceManager.GetString("RS_EnergieHeizkreis", resourceCulture);
            }
        }

        internal static string RS_EnergieHeizkreisNachtbetrieb
        {
            get
            {
                return ResourceManager.GetString("RS_EnergieHeizkreisNachtbetrieb", resourceCulture);
            }
        }

        internal static string RS_EnergieTrinkwarmwasser
        {
            get
            {
                return ResourceManager.GetString("RS_EnergieTrinkwarmwasser", resourceCulture);
            }
        }

        internal static string RS_EnergieZirkulationsverlust
        {
            get
            {
                return ResourceManager.GetString("RS_EnergieZirkulationsverlust", resourceCulture);
            }
        }

        internal static string RS_EnergieHKSpeicherverluste
        {
            get
            {
                return ResourceManager.GetString("RS_EnergieHKSpeicherverluste", resourceCulture);
            }
        }

        internal static string RS_SolarspeicherverlusteWW
        {
            get
            {
                return ResourceManager.GetString("RS_SolarspeicherverlusteWW", resourceCulture);
            }
        }

        internal static string RS_GesamtRelativerwertInPercent
        {
            get
            {
                return ResourceManager.GetString("RS_GesamtRelativerwertInPercent", resourceCulture);
            }
        }

        internal static string RS_Copyright_Resources
        {
            get
            {
                return ResourceManager.GetString("RS_Copyright_Resources", resourceCulture);
            }
        }

        internal static string RS_Commandlineparameter
        {
            get
            {
                return ResourceManager.GetString("RS_Commandlineparameter", resourceCulture);
            }
        }
    }
}
