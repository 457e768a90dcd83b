using System;
using System.Windows.Forms;
using System.Drawing;
using QuareTix.GeoTSol.Deklarationen.Properties;
using API = NativeInterop.NativeMethods;


namespace QuareTix.GeoTSol
{
    public class SplashWorker : Form
    {
        #region Properties

        string _programmInfo;
        public string ProgrammInfo
        {
            get { return _programmInfo; }
            set { _programmInfo = value; }
        }

        string _copyrightInfo;
        public string CopyrightInfo
        {
            get { return _copyrightInfo; }
            set { _copyrightInfo = value; }
        }

        /// <summary>
        /// Fraction of the bitmap width added to the text's x position.
        /// </summary>
        double _deltaX;
        public double DeltaXProz
        {
            get { return _deltaX; }
            set { _deltaX = value; }
        }

        /// <summary>
        /// Fraction of the bitmap height; WriteTexttoBitmap multiplies its pixel value by 7 and
        /// adds it to x, not y.
        /// </summary>
        double _deltaY;
        public double DeltaYProz
        {
            get { return _deltaY; }
            set { _deltaY = value; }
        }

        string _versionsnummerRelease;
        public string VersionsnummerRelease
        {
            get { return _versionsnummerRelease; }
            set { _versionsnummerRelease = value; }
        }
        #endregion

        #region Overrides

        /// <summary>
        /// UpdateLayeredWindow only works on windows created with WS_EX_LAYERED, so the style must
        /// be present when the handle is created.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                // add the layered style to the form's styles.
                const int WS_EX_LAYERED = 0x00080000;

                CreateParams baseParams = base.CreateParams;
                baseParams.ExStyle |= WS_EX_LAYERED;
                return baseParams;
            }
        }

        #endregion

        #region Allgemeine Methoden

        /// <summary>
        /// Schreibt Text in ein GDI+ Bitmap.
        /// </summary>
        /// <param name="bitmap">Übergebenes Bitmap.</param>
        private void WriteTexttoBitmap(Bitmap bitmap)
        {
            // The lines are drawn bottom-up onto the caller's bitmap, which is changed in place.
            using (Graphics gLnLblueBitmap = Graphics.FromImage(bitmap))
            {
                using (SolidBrush sbTextColor = new SolidBrush(Color.FromArgb(51, 51, 51)))
                {
                    int iWidth = bitmap.Width;
                    int iHeight = bitmap.Height;

                    string sCopyright = CopyrightInfo;

                    int x, y;

                    using (var fTextFont = new System.Drawing.Font("Segoe UI", 9))
                    {
                        SizeF TextWidth = gLnLblueBitmap.MeasureString(sCopyright, fTextFont);

                        y = iHeight - Convert.ToInt32(TextWidth.Height) - 50;
                        // Example: width 600, DeltaXProz 0.1, height 400, DeltaYProz 0.01 gives 34
                        // + 7*4 + 60 = 122.
                        x = 34 + (7 * (int)(DeltaYProz * iHeight)) + (int)(DeltaXProz * iWidth);

                        gLnLblueBitmap.DrawString(sCopyright, fTextFont, sbTextColor, new Point(x, y));

                        sCopyright = VersionsnummerRelease;

                        y = y - 14;

                        gLnLblueBitmap.DrawString(sCopyright, fTextFont, sbTextColor, new Point(x, y));
                    }

                    using (var fProgrammInfo = new System.Drawing.Font("Segoe UI", 9,FontStyle.Bold))
                    {   
                        sCopyright = ProgrammInfo;

                        y = y - 14;

                        gLnLblueBitmap.DrawString(sCopyright, fProgrammInfo, sbTextColor, new Point(x, y));
                    }
                }
            }
        }


        /// <summary>
        /// Setzt die Form mit Transparenz aus der übergebenen Bitmap.
        /// </summary>
        /// <param name="bitmap">Übergebene Bitmap</param>
        /// <param name="opacity">opacity 0 - 255: 0 =&gt; komplett durchsichtig; 255 =&gt; keine Transparenz.</param>
        public void SetBitmap(System.Drawing.Bitmap bitmap, byte opacity)
        {
            // Text is drawn before the format check, so a rejected bitmap has already been written
            // to.
            WriteTexttoBitmap(bitmap);

            // Can only be a 32 Bit ARGB image.
            if (bitmap.PixelFormat != System.Drawing.Imaging.PixelFormat.Format32bppArgb)
                throw new ApplicationException(Resources.RS_BitmapFormat);

            // Get device context:
            IntPtr screenDC = API.GetDC(IntPtr.Zero);
            // Create DC:
            IntPtr memDC = API.CreateCompatibleDC(screenDC);
            // Zero marks that no GDI bitmap exists yet, letting finally skip the restore and
            // delete if GetHbitmap fails.
            IntPtr hBitmap = IntPtr.Zero;
            IntPtr hOldBitmap = IntPtr.Zero;

            try
            {
                hBitmap = bitmap.GetHbitmap(Color.FromArgb(0));
                // Select Bitmap into DC and remember old:
                hOldBitmap = API.SelectObject(memDC, hBitmap);

                // Get Size of bitmap:
                API.Size size = new API.Size(bitmap.Width, bitmap.Height);
                // Get Position of window:
                API.Point pointSource = new API.Point(0, 0);
                // The window keeps its current screen position and takes the bitmap's size;
                // reading Handle below creates the window, with the layered style, if needed.
                API.Point topPos = new API.Point(this.Left, this.Top);
                API.BlendFunction blend = new API.BlendFunction();
                blend.BlendOp = API.AC_SRC_OVER;
                blend.BlendFlags = 0;
                blend.SourceConstantAlpha = opacity; // Transparency
                // AC_SRC_ALPHA makes each pixel's own alpha count, scaled by SourceConstantAlpha.
                blend.AlphaFormat = API.AC_SRC_ALPHA;

                // API-Call:
                API.UpdateLayeredWindow(Handle, screenDC, ref topPos, ref size, memDC, ref pointSource, 0, ref blend, API.ULW_ALPHA);
            }
            finally
            {
                API.ReleaseDC(IntPtr.Zero, screenDC);
                if (hBitmap != IntPtr.Zero)
                {
                    // The old bitmap is selected back first, since a GDI bitmap still selected
                    // into a DC should not be deleted.
                    API.SelectObject(memDC, hOldBitmap);
                    API.DeleteObject(hBitmap);
                }
                API.DeleteDC(memDC);
            }
        }
        #endregion
    }
}
