/*
 * Declares P/Invoke entry points in user32 and gdi32 for screen and memory device contexts, GDI
 * object selection and UpdateLayeredWindow, plus the structs these calls take by reference. A
 * layered-window update follows the usual GDI sequence: GetDC, CreateCompatibleDC, SelectObject a
 * bitmap, UpdateLayeredWindow, then restore the old object, DeleteDC and ReleaseDC.
 */
using System.Runtime.InteropServices;

namespace NativeInterop
{
    internal static partial class NativeMethods
    { 
        /// <summary>
        /// A C# struct defaults to sequential layout, so these two ints marshal as the Win32 POINT
        /// passed by ref.
        /// </summary>
        public struct Point
        {
            public Point(int x, int y)
            {
                X = x;
                Y = y;
            }
            public int X;
            public int Y;
        }

        /// <summary>
        /// Two ints in sequence, matching the Win32 SIZE that UpdateLayeredWindow takes as psize.
        /// </summary>
        public struct Size
        {
            public Size(int cx, int cy)
            {
                Cx = cx;
                Cy = cy;
            }
            public int Cx;
            public int Cy;
        }

        /// <summary>
        /// Pack = 1 keeps the four bytes adjacent, matching the four-byte Win32 BLENDFUNCTION.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BlendFunction
        {
            public byte BlendOp;
            public byte BlendFlags;
            public byte SourceConstantAlpha;
            public byte AlphaFormat;
        }


        /// <summary>
        /// SetLastError = true lets a caller read the failure code through
        /// Marshal.GetLastWin32Error right after a failed call.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "UpdateLayeredWindow", ExactSpelling = true, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern Win32Bool UpdateLayeredWindow(System.IntPtr hwnd, System.IntPtr hdcDst, ref Point pptDst, ref Size psize, System.IntPtr hdcSrc,
            ref Point pptSrc, int crKey, ref BlendFunction pblend, int dwFlags);
         
        /// <summary>
        /// A DC obtained here must be given back with ReleaseDC, not DeleteDC.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetDC", ExactSpelling = true, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern System.IntPtr GetDC(System.IntPtr hWnd);

        /// <summary>
        /// No SetLastError here, so Marshal.GetLastWin32Error carries no result for this call; a
        /// return of 0 means the DC was not released.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ReleaseDC", ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)] 
        public static extern int ReleaseDC(System.IntPtr hWnd, System.IntPtr hDC);  
         
        [DllImport("gdi32.dll", EntryPoint = "CreateCompatibleDC", ExactSpelling = true, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern System.IntPtr CreateCompatibleDC(System.IntPtr hDC);

        [DllImport("gdi32.dll", EntryPoint = "DeleteDC", ExactSpelling = true, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern Win32Bool DeleteDC(System.IntPtr hdc);

        /// <summary>
        /// Returns the previously selected object. That handle is selected back in before the DC is
        /// deleted.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "SelectObject", ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern System.IntPtr SelectObject(System.IntPtr hDC, System.IntPtr hObject);

        [DllImport("gdi32.dll", EntryPoint = "DeleteObject", ExactSpelling = true, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern Win32Bool DeleteObject(System.IntPtr hObject);
    } 
} 
