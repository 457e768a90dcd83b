/*
 * Loads pictures of heat-pump systems from the Deklarationen resource assembly, by a name made of
 * a heat-source prefix and the system id with ü and ö spelled out as ue and oe. The first Bitmap
 * overload returns the loaded picture, with a frame drawn over it for hover and pressed states.
 * The second overload and LargeBitmap build a wider picture instead: they add a margin on the
 * left, move the original so its leading background columns fall into that margin, and can paint a
 * photovoltaic module there.
 */
using QuareTix.GeoTSol.Deklarationen;
using System;

using System.Resources;
using System.Drawing;

namespace QuareTix.GeoTSol.Models
{
    public static class AnlagenImageBuilder
    {
        private static ResourceManager _rm;
        private static ResourceManager ResourceManager { 
            get
            {
                // Created on first use and reused by every later call.
                return _rm ?? (_rm = new ResourceManager("QuareTix.GeoTSol.Deklarationen.Properties.Resources", typeof(Deklarationen.Properties.Resources).Assembly));
            }
        }

        /// <summary>
        /// Scans column by column and returns the x of the first column holding any pixel that
        /// differs from the top-left pixel; for example, if columns 0 to 4 are plain background and
        /// column 5 has a drawn pixel, it returns 5. A picture in one colour returns 0.
        /// </summary>
        private static int GetFirstPixelInRow(Bitmap bmp) {
            Color backColor = bmp.GetPixel(0, 0);
            for (int i = 0; i < bmp.Width; i++) {
                for (int j = 0; j < bmp.Height; j++) {
                    if (bmp.GetPixel(i, j) != backColor) {
                        return i;
                    }
                }
            }
            return 0;
        }

        public static Bitmap Bitmap(string WPA_ID, WaermequellenTyp quelle, AnlagenImageStatus status)
        {
            string imagename = QuellenTypPrefix(quelle) + WPA_ID;
            imagename = imagename.Replace("ü", "ue");
            imagename = imagename.Replace("ö", "oe");
            // ResourceManager.GetObject returns null when no resource has this name.
            Bitmap res = (Bitmap)ResourceManager.GetObject(imagename);
            if (status == AnlagenImageStatus.Hover || status == AnlagenImageStatus.Pressed)
            {
                //Add frame
                AnlagenImageBorder(res);
            }
            return res;
        }

        public static Bitmap Bitmap(string WPA_ID, WaermequellenTyp quelle, AnlagenImageStatus status, bool hasPhotovoltaik, bool whiteBackground = false)
        {
            string imagename = QuellenTypPrefix(quelle) + WPA_ID;
            imagename = imagename.Replace("ü", "ue");
            imagename = imagename.Replace("ö", "oe");
            // A margin of 41 pixels is added; height serves only as the y offset and size of the
            // PV module, which is drawn at (0, 41) as a 41 by 41 square.
            var width = 41;
            var height = 41;
                
            Bitmap orig = (Bitmap)ResourceManager.GetObject(imagename);
            var lengthOfLeadingWhite = GetFirstPixelInRow(orig);

            Bitmap res = new Bitmap(orig.Width + width, orig.Height);
            using (Graphics graphics = Graphics.FromImage(res))
            {
                // Without a white background the area not drawn on keeps the new bitmap's initial
                // pixels.
                if (whiteBackground)
                {
                    graphics.Clear(Color.White);
                }
                // The offset cancels the leading background: with 10 blank columns the original is
                // drawn at x = 31, so its first drawn column lands at x = 41, right after the
                // margin. More than 41 blank columns gives a negative offset, which clips the left
                // edge.
                graphics.DrawImage(orig,(width - lengthOfLeadingWhite), 0, orig.Width, orig.Height);
                if (hasPhotovoltaik)
					graphics.DrawImage(Deklarationen.Properties.Resources.pvmodul, 0, height, width, height);
			}

            return res;
        }

        /// <summary>
        /// Returns a Full Hight Bitmap WITHOUT vertical "legs".
        /// </summary>
        public static Bitmap LargeBitmap(string WPA_ID, WaermequellenTyp quelle, bool hasPhotovoltaik, bool whiteBackground = false)
        {
            string quellenTypPrefix = QuellenTypPrefix(quelle);
            var imagename = string.Format("{0}{1}{2}", quellenTypPrefix, WPA_ID, "_large");
            imagename = imagename.Replace("ü", "ue");
            imagename = imagename.Replace("ö", "oe");

            // The margin is the module picture's size divided by 7.5, rounded by Convert.ToInt32;
            // a 300-pixel-wide module gives 40. Here the module is drawn at the top-left corner.
            var width = Convert.ToInt32(Deklarationen.Properties.Resources.pvmodul_anlage.Width / 7.5);
            var height = Convert.ToInt32(Deklarationen.Properties.Resources.pvmodul_anlage.Height / 7.5);

            Bitmap orig = (Bitmap)ResourceManager.GetObject(imagename);
            var lengthOfLeadingWhite = GetFirstPixelInRow(orig);

            Bitmap res = new Bitmap(orig.Width + width, orig.Height);
            using (Graphics graphics = Graphics.FromImage(res))
            {
                if (whiteBackground)
                {
                    graphics.Clear(Color.White);
                }
                graphics.DrawImage(orig, (width - lengthOfLeadingWhite), 0, orig.Width, orig.Height);
                if (hasPhotovoltaik)
                    graphics.DrawImage(Deklarationen.Properties.Resources.pvmodul_anlage, 0, 0, width, height);
            }

            return res;
        }

        /// <summary>
        /// Only the four listed heat sources have a prefix; any other value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static string QuellenTypPrefix(WaermequellenTyp quelle)
        {
            string prefix;
            switch (quelle)
            {
                case WaermequellenTyp.Erdwaermesonden: 
                    prefix = "Anlage_Erdsonden";
                    break;
                case WaermequellenTyp.Luft:
                    prefix = "Anlage_Luft";
                    break;
                case WaermequellenTyp.Erdwaermekollektoren:
                    prefix = "Anlage_Kollektor";
                    break;
                case WaermequellenTyp.Grundwasser:
                    prefix = "Anlage_Grundwasser";
                    break;
                default:
                    throw new ArgumentOutOfRangeException("quelle");
            }
            return prefix;
        }
        private static void AnlagenImageBorder(Bitmap src)
        {
            using (Graphics graphics = Graphics.FromImage(src))
            {
                // The frame resource is stretched over the whole bitmap.
                graphics.DrawImage(QuareTix.GeoTSol.Deklarationen.Properties.Resources.anlagenRahmen, 0, 0, src.Width, src.Height);
            }
        }
    }
}
