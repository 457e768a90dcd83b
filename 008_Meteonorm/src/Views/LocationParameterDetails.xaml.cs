using System.Windows.Controls;

namespace Meteonorm.Views {
    /// <summary>
    /// Interaction logic for LocationParameterDetails.xaml
    /// </summary>
    public partial class LocationParameterDetails: UserControl {
        /// <summary>
        /// Has no logic beyond loading its XAML layout.
        /// </summary>
        public LocationParameterDetails() {
            InitializeComponent();
        }
    }
}
