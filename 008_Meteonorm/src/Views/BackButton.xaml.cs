using System.Windows;
using System.Windows.Controls;

namespace Meteonorm.Views
{
    /// <summary>
    /// Interaction logic for BackButton.xaml
    /// </summary>
    public partial class BackButton : UserControl
    {
        public BackButton() { InitializeComponent(); }

        // configure the event property
        public static readonly RoutedEvent ButtonClickEvent = EventManager.RegisterRoutedEvent
            ("ButtonClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(BackButton));

        // allows controls to subscribe to the ButtonClick event

        public event RoutedEventHandler ButtonClick
        {
            add => AddHandler(ButtonClickEvent, value);
            remove => RemoveHandler(ButtonClickEvent, value);
        }

        /// <summary>
        /// The inner Button's click is re-raised as ButtonClick, with this control as its source.
        /// </summary>
        private void InnerButtonClick(object sender, RoutedEventArgs e) => RaiseEvent(new RoutedEventArgs(ButtonClickEvent));
    }
}
