/*
 * Welcome window that adds the short application version to its title and closes with a true
 * DialogResult when Register is clicked.
 */
using System.Windows;
using Meteonorm.Helpers.Misc;
using Meteonorm.Models;

namespace Meteonorm.Windows
{
    public partial class Welcome
    {
        public Welcome()
        {
            InitializeComponent();
            Title = $"{Title} V{UpdateManager.GetApplicationVersionStringShort()}";
        }

        private void RegisterClick(object sender, RoutedEventArgs e) => DialogResult = true;
    }
}
