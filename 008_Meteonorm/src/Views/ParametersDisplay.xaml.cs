/*
 * Code-behind that only loads the control's XAML-defined content.
 */
using System.Windows.Controls;

namespace Meteonorm.Views {
    public partial class ParametersDisplay: System.Windows.Controls.UserControl {
        public ParametersDisplay() {
            this.InitializeComponent();
        }
    }
}
