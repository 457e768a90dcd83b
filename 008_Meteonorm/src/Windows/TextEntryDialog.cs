/*
 * Modal prompt that shows a title and a message, takes one line of text, and exposes that text
 * through Entry after OK is pressed.
 */
using System.Windows;
using System.Windows.Controls;
using Meteonorm.Helpers.Misc;

namespace Meteonorm.Windows
{
    /// <summary>
    /// Interaction logic for TextEntryDialog.xaml
    /// </summary>
    public partial class TextEntryDialog
    {
        public string Entry { get; private set; }

        public TextEntryDialog(string title, string message)
        {
            InitializeComponent();
            Title = title;
            Message.Text = message;
            EntryBox.Focus();
        }

        private void OkButtonClicked(object sender, RoutedEventArgs e)
        {
            // Entry stays null unless OK is pressed, so callers should check the dialog result
            // before reading it.
            DialogResult = true;
            Entry = EntryBox.Text;
            Close();
        }

        private void TextChanged(object sender, TextChangedEventArgs e)
        {
            // Input that is blank or only whitespace keeps OK disabled.
            OkButton.IsEnabled = !string.IsNullOrWhiteSpace(EntryBox.Text);
        }
    }
}
