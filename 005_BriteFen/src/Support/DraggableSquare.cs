using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace BriteFen.Support
{
    /// <summary>
    /// Square handle of one user horizon point in the HorizonEditor: it is dragged with the left
    /// button (the editor handles that) and offers "Remove" in its context menu, raising RemoveClick.
    /// </summary>
    public class DraggableSquare : UserControl
    {
        public static readonly RoutedEvent RemoveClickEvent =
            EventManager.RegisterRoutedEvent("RemoveClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DraggableSquare));

        public DraggableSquare()
        {
            Content = new Border { Background = Brushes.White, BorderBrush = Brushes.Black, BorderThickness = new Thickness(1) };
            Cursor = Cursors.SizeAll;
            var remove = new MenuItem { Header = "Remove" };
            remove.Click += (s, e) => RaiseEvent(new RoutedEventArgs(RemoveClickEvent, this));
            ContextMenu = new ContextMenu();
            ContextMenu.Items.Add(remove);
        }

        public event RoutedEventHandler RemoveClick
        {
            add => AddHandler(RemoveClickEvent, value);
            remove => RemoveHandler(RemoveClickEvent, value);
        }
    }
}
