/*
 * Provides two WPF helpers. One searches depth first for the first visual descendant of a given
 * type. The other wraps user32's FlashWindowEx to make a window's caption and task bar button
 * blink until the user brings the window to the front.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;

namespace Meteonorm.Helpers.Misc
{
    public static class VisualTree
    {
        /// <summary>
        /// First descendant of type T, searched depth first; null if there is none.
        /// </summary>
        public static T FindVisualChild<T>(this DependencyObject parent) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                // A matching child is returned before its own subtree is searched, and child i's
                // whole subtree is searched before child i+1.
                if (child is T found) return found;
                var descendant = child.FindVisualChild<T>();
                if (descendant != null) return descendant;
            }
            return null;
        }
    }

    public static class WindowFlashing
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct FLASHWINFO
        {
            public uint cbSize;
            public IntPtr hwnd;
            public uint dwFlags;
            public uint uCount;
            public uint dwTimeout;
        }

        /// <summary>
        /// FLASHW_ALL flashes the caption and the task bar button together. FLASHW_TIMERNOFG keeps
        /// flashing until the window comes to the foreground.
        /// </summary>
        private const uint FLASHW_ALL = 3;
        private const uint FLASHW_TIMERNOFG = 12;

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool FlashWindowEx(ref FLASHWINFO pwfi);

        /// <summary>
        /// Flashes the window's caption and task bar button until the window comes to the front.
        /// </summary>
        public static bool FlashWindowEx(this Window window)
        {
            var info = new FLASHWINFO
            {
                hwnd = new WindowInteropHelper(window).Handle,
                dwFlags = FLASHW_ALL | FLASHW_TIMERNOFG,
                uCount = uint.MaxValue,
            };
            // cbSize must hold the marshalled size of the struct, which the API requires.
            info.cbSize = (uint) Marshal.SizeOf(info);
            return FlashWindowEx(ref info);
        }
    }
}
