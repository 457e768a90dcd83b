using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Meteonorm.Helpers.Misc
{
    public static class Strings
    {
        /// <summary>
        /// SHA-256 of the UTF-8 text as lower-case hex.
        /// </summary>
        public static string Hash(this string text)
        {
            using (var sha = SHA256.Create())
            {
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(text ?? "")).Select(b => b.ToString("x2")));
            }
        }

        /// <summary>
        /// The first maxLength characters; a shorter text stays as it is.
        /// </summary>
        public static string Truncate(this string text, int maxLength)
        {
            if (text == null || text.Length <= maxLength) return text;
            return text.Substring(0, maxLength);
        }

        /// <summary>
        /// Gives the group "Everyone" full control of the file named by the text.
        /// </summary>
        public static void MakeFileWritableForEveryone(this string filename)
        {
            var info = new FileInfo(filename);
            var security = info.GetAccessControl();
            security.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule(
                new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null),
                System.Security.AccessControl.FileSystemRights.FullControl, System.Security.AccessControl.AccessControlType.Allow));
            info.SetAccessControl(security);
        }
    }
}
