/*
 * XAML markup extension that looks up text by key: it binds the target property to the Value
 * property of a TranslationData created from that key.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;
using DORLATRA.Shared.Translation;

namespace Meteonorm.Translation
{
    public class TranslateExtension : MarkupExtension
    {
        private string _key;

        public TranslateExtension(string key) => _key = key;

        [ConstructorArgument("key")]
        public string Key
        {
            get => _key;
            set => _key = value;
        }

        /// <summary>
        /// Binding.ProvideValue returns a binding expression, so the target is bound to Value
        /// rather than given a fixed string.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider) => new Binding("Value") {Source = new TranslationData(_key)}.ProvideValue(serviceProvider);
    }
}
