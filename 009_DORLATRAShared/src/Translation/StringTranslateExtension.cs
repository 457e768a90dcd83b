namespace DORLATRA.Shared.Translation
{
    public static class StringTranslateExtension
    {
        /// <summary>
        /// The text of the key in the current language; the key itself when it has no translation.
        /// </summary>
        public static string Translate(this string key)
        {
            return TranslationManager.Instance.Translate(key) as string ?? key;
        }
    }
}
