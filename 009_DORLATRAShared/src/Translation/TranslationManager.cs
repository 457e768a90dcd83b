using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace DORLATRA.Shared.Translation
{
    /// <summary>
    /// Holds the translation tables and the current language. The tables ship as resources
    /// "Translations/&lt;language&gt;.txt" of this assembly, one "key TAB text" line per entry. The
    /// keys of the user interface are its English texts, so English needs no lines for them and
    /// a key without a line stays as it is; the labels of the output writers ("lbl_...", "chk_...")
    /// have lines in every table.
    /// </summary>
    public class TranslationManager : ITranslationProvider
    {
        private const string ResourcePrefix = "DORLATRA.Shared.Translations.";
        private static readonly Lazy<TranslationManager> _instance = new Lazy<TranslationManager>(() => new TranslationManager());
        private readonly Dictionary<string, Dictionary<string, string>> _tables = new Dictionary<string, Dictionary<string, string>>();

        public static TranslationManager Instance => _instance.Value;

        /// <summary>Raised after CurrentLanguage changed, so shown texts can be looked up again.</summary>
        public event EventHandler LanguageChanged;

        private TranslationManager()
        {
            var assembly = typeof(TranslationManager).Assembly;
            foreach (var name in assembly.GetManifestResourceNames().Where(n => n.StartsWith(ResourcePrefix) && n.EndsWith(".txt")))
            {
                var language = name.Substring(ResourcePrefix.Length, name.Length - ResourcePrefix.Length - 4);
                var table = new Dictionary<string, string>();
                using (var reader = new StreamReader(assembly.GetManifestResourceStream(name)))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        var tab = line.IndexOf('\t');
                        if (tab > 0)
                            table[line.Substring(0, tab)] = line.Substring(tab + 1).Replace("\\n", "\n");
                    }
                }
                _tables[language] = table;
            }
        }

        public IEnumerable<CultureInfo> Languages => _tables.Keys.Select(l => new CultureInfo(l)).ToList();

        public CultureInfo CurrentLanguage
        {
            get => Thread.CurrentThread.CurrentUICulture;
            set
            {
                if (value == null || Equals(value, Thread.CurrentThread.CurrentUICulture))
                    return;
                Thread.CurrentThread.CurrentUICulture = value;
                CultureInfo.DefaultThreadCurrentUICulture = value;
                LanguageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public object Translate(string key)
        {
            if (key == null)
                return null;
            var table = CurrentTable();
            return table != null && table.TryGetValue(key, out var text) ? text : key;
        }

        /// <summary>
        /// The text of a label of the old output writers; an unknown label comes back unchanged.
        /// </summary>
        public string TranslateFromVbLabel(string label)
        {
            return (string) Translate(label);
        }

        private Dictionary<string, string> CurrentTable()
        {
            var culture = CurrentLanguage;
            // "de-CH" uses the "de" table; a language without a table falls back to English.
            return _tables.TryGetValue(culture.Name, out var table) || _tables.TryGetValue(culture.TwoLetterISOLanguageName, out table) || _tables.TryGetValue("en", out table) ? table : null;
        }
    }
}
