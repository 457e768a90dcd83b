namespace NativeInterop
{
    internal static partial class NativeMethods
    {
        /// <summary>
        /// Win32 BOOL as returned by the user32/gdi32 calls: zero is failure.
        /// </summary>
        public enum Win32Bool
        {
            False = 0,
            True = 1
        }

        // BLENDFUNCTION and UpdateLayeredWindow values of the layered splash window.
        public const byte AC_SRC_OVER = 0x00;
        public const byte AC_SRC_ALPHA = 0x01;
        public const int ULW_ALPHA = 0x02;
    }
}
