/*
 * Reads one INI-file value through the Win32 GetPrivateProfileString call into a 1024-character
 * buffer.
 */
using System.Text;
using System.Runtime.InteropServices;


namespace QuareTix.GeoTSol
{
    public static class IniFileReader
    {
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        private static extern int GetPrivateProfileString(
           string section,
            string key,
            string defaultValue,
            StringBuilder value,
            int size,
            string filePath);

        public static string GetValue(string filename, string section, string key,
            string defaultValue)
        {
            const int bufferSize = 1024;
            StringBuilder value = new StringBuilder(bufferSize);
            int rc = GetPrivateProfileString(section, key, defaultValue, value, bufferSize, filename);

            // rc is the count of characters copied; a missing key copies defaultValue instead, so
            // only an empty result (rc 0) becomes string.Empty, and longer values are cut to fit
            // the buffer.
            return rc > 0 ? value.ToString() : string.Empty;
        }
    }
}
