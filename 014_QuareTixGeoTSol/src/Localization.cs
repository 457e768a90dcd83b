using System.Xml.Serialization;
using QuareTix.GeoTSol.Properties;

namespace QuareTix.GeoTSol
{
    /// <summary>
    /// Plain data holder for one selectable language; its public properties carry the state, so the
    /// XML serializer can read and write it.
    /// </summary>
    public class Localization
    {
        #region Public properties
		public string TwoLetterCode { get; set; }
		public string NameInLandessprache { get; set; }
		public string HelpFile { get; set; }
		public string LicensingprovisionsFile { get; set; }
		public string RegistrationHelpFile { get; set; }
        public string TSolLanguageCode { get; set; }
        #endregion

        /// <summary>
        /// The shared QuareTix libraries read their texts in the culture of their own resources;
        /// it is set to the current UI culture.
        /// </summary>
        public static void LocalizeForQuareTixNamespace()
        {
            Deklarationen.Properties.Resources.Culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
        }
	}
}
