/*
 * Code-behind for a button control that re-raises its inner button's click as its own bubbling
 * ButtonClick routed event.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Meteonorm.Views {
    /// <summary>
    /// Interaction logic for NextButton.xaml
    /// </summary>
    public partial class NextButton: System.Windows.Controls.UserControl {
        public NextButton() {
            // An exception from InitializeComponent is written to the console and not rethrown, so
            // construction still completes.
            try {
                this.InitializeComponent();
            } catch (Exception e) {
                Console.WriteLine(e.ToString());
            }
            
        }
        public static readonly RoutedEvent ButtonClickEvent = EventManager.RegisterRoutedEvent("ButtonClick",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(NextButton));

        public event RoutedEventHandler ButtonClick
        {
            add => this.AddHandler(NextButton.ButtonClickEvent, value);
            remove => this.RemoveHandler(NextButton.ButtonClickEvent, value);
        }

        private void InnerButtonClick(object sender, RoutedEventArgs e) {
            // Raised from this control, so handlers on it or on its ancestors receive ButtonClick.
            this.RaiseEvent(new RoutedEventArgs(NextButton.ButtonClickEvent));
        }
    }
}
