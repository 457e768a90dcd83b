/*
 * Confirmation window with the license bound as its data context. It hides the expiration row for
 * licenses that are not tutorial licenses and lists each license option as a bold line.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Meteonorm.Helpers.Misc;
using Meteonorm.Models;

namespace Meteonorm.Windows
{
    /// <summary>
    /// Interaction logic for ThankYou.xaml
    /// </summary>
    public partial class ThankYou : Window
    {
        public ThankYou(License license)
        {
            InitializeComponent();
            DataContext = license;
            // A zero-height row hides the expiration details, which are shown only for tutorial
            // licenses.
            if(license.Type!=LicenseType.Tutorial)
            {
                ExpirationRow.Height = new GridLength(0);
            }

            // A null or empty option list adds nothing to the panel.
            if(license.Options != null && license.Options.Count > 0)
            {
                foreach (LicenseOptions licenseOption in license.Options)
                {
                    OptionsStack.Children.Add(new TextBlock() { Text = licenseOption.Description(), FontWeight=FontWeights.Bold});
                }
            }
        }

        private void StartClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
