/*
 * Shows a Windows Forms folder picker as a modal dialog over a WPF window. The WPF window's native
 * handle is wrapped in a small IWin32Window adapter, which is the owner type that
 * FolderBrowserDialog.ShowDialog takes.
 */
using System.Windows;
using System.Windows.Interop;

namespace Meteonorm.Helpers.Misc
{
    public static class Chooser
    {
        /// <summary>
        /// Modal folder dialog over the owner window, starting at initialDirectory; false when cancelled.
        /// </summary>
        public static bool ChooseDirectoryModal(string description, string initialDirectory, out string directory, Window owner)
        {
            using (var dialog = new System.Windows.Forms.FolderBrowserDialog { Description = description, SelectedPath = initialDirectory, ShowNewFolderButton = true })
            {
                // A null owner gives a zero handle, so the dialog opens without an owner window.
                var ownerHandle = new Win32Owner(owner == null ? System.IntPtr.Zero : new WindowInteropHelper(owner).Handle);
                var ok = dialog.ShowDialog(ownerHandle) == System.Windows.Forms.DialogResult.OK;
                // On cancel, the out value falls back to initialDirectory, so callers always get a
                // usable path.
                directory = ok ? dialog.SelectedPath : initialDirectory;
                return ok;
            }
        }

        private class Win32Owner : System.Windows.Forms.IWin32Window
        {
            public Win32Owner(System.IntPtr handle) => Handle = handle;

            public System.IntPtr Handle { get; }
        }
    }
}
