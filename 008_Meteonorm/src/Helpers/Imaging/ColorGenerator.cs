using System.Security.Cryptography;
using System.Text;
using System.Windows.Media;

namespace Meteonorm.Helpers.Imaging
{
    public static class ColorGenerator
    {
        /// <summary>
        /// A colour made from the text's hash: the same text always gives the same colour.
        /// </summary>
        public static SolidColorBrush ColorFromString(string text)
        {
            using (var md5 = MD5.Create())
            {
                var bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? ""));
                var brush = new SolidColorBrush(Color.FromRgb(bytes[0], bytes[1], bytes[2]));
                brush.Freeze();
                return brush;
            }
        }
    }
}
