/*
 * Holds a fixed in-memory table of the two supported localizations, keyed by culture code, with
 * each language's manual, licensing and registration help file names, and serves lookups with an
 * English fallback.
 */
using System.Collections.Generic;
using System.Linq;

namespace QuareTix.GeoTSol
{
    public static class LocalizationRepository
    {
        static readonly Dictionary<string, Localization> Localizations = new Dictionary<string, Localization> {
                { 
                    "en-US",
                    new Localization { 
                        TwoLetterCode = "en-US", 
                        NameInLandessprache="English (US)", 
                        HelpFile = "GeoT_Sol_Manual_En_US_Img.pdf", 
                        LicensingprovisionsFile = "GeoT_Sol_Lizenzbestimmungen.pdf",
                        RegistrationHelpFile = "GeoT_Sol_Kurzanleitung_Registrierung_En.pdf",
                        TSolLanguageCode = "en-US"
                    }
                },
                { 
                    "de-DE",
                    new Localization { 
                        TwoLetterCode = "de-DE", 
                        NameInLandessprache="Deutsch (DE)", 
                        HelpFile = "GeoT_Sol_Manual_De_DE_Img.pdf", 
                        LicensingprovisionsFile = "GeoT_Sol_Lizenzbestimmungen.pdf",
                        RegistrationHelpFile = "GeoT_Sol_Kurzanleitung_Registrierung_De.pdf",
                        TSolLanguageCode = "de-DE"
                    }
                }
            };

        public static Localization GetLocalization(string twoLetterCode)
        {
            // Any unknown code falls back to the en-US entry instead of failing; a null code would
            // throw from ContainsKey, because Dictionary rejects null keys.
            if (Localizations.ContainsKey(twoLetterCode))
                return Localizations[twoLetterCode];
            return Localizations["en-US"];
        }

        public static IEnumerable<Localization> GetAllLocalizationsSorted()
        {
            // Ordered by display name, so "Deutsch (DE)" comes before "English (US)"; the sort
            // runs lazily each time the result is enumerated.
            return Localizations.Values.OrderBy(x => x.NameInLandessprache);
        }
    }
}
