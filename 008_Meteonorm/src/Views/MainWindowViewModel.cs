/*
 * Exposes the translation manager's languages as a collection view and makes the view's current
 * item the current language.
 */
using System.ComponentModel;
using System.Windows.Data;
using DORLATRA.Shared.Translation;

namespace Meteonorm.Views {
    public class MainWindowViewModel {
        public ICollectionView Languages { get; private set; }

        public MainWindowViewModel() {
            this.Languages = CollectionViewSource.GetDefaultView(TranslationManager.Instance.Languages);
            // CurrentItem must be a CultureInfo, or the cast throws.
            this.Languages.CurrentChanged += (s, e) => TranslationManager.Instance.CurrentLanguage = (System.Globalization.CultureInfo) this.Languages.CurrentItem;
        }
    }
}
