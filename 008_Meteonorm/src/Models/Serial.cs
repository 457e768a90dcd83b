/*
 * Checks a license serial with a letter checksum and derives a license type from it. Input is
 * first reduced to upper-case letters, so dashes, spaces and digits are ignored and null becomes
 * empty. Letters count as A=0 to Z=25.
 */
using System;
using System.Text.RegularExpressions;

namespace Meteonorm.Models
{
    public class Serial
    {
        public static bool Valid(string serial)
        {
            var valid = false;
            var cleanString = CleanSerialString(serial);
            if (cleanString.Length == 16) // 15 Digit Serial + 1 Checksum
            {
                // Checksum validation
                var checksum = 0;
                // The first 15 letters are weighted alternately 1 and 2, starting with 1. The 16th
                // letter is added once, and the total modulo 26 must equal 7.
                for (var i = 0; i < cleanString.Length - 1; i++)
                {
                    if (i % 2 == 0)
                        checksum += cleanString[i] - 65;
                    else
                        checksum += 2 * (cleanString[i] - 65);
                }
                checksum += cleanString[15] - 65;

                if (checksum % 26 == 7)
                    valid = true;
            }
            return valid;
        }

        public static int GetLicenseType(string serial)
        {
            var licenseType = 0;
            if (Valid(serial))
            {
                var cleanString = CleanSerialString(serial);
                var p1 = cleanString[12] - 65;
                var p2 = cleanString[13] - 65;
                var p3 = cleanString[14] - 65;
                // A serial that fails Valid gives type 0. Example: letters C, D, E at positions 12
                // to 14 give (2*3+4) % 26 = 10.
                licenseType = (p1 * p2 + p3) % 26;
            }
            return licenseType;
        }

        public static string CleanSerialString(string serial)
        {
            if (serial == null)
            {
                return "";
            }
            var result = Regex.Replace(serial.ToUpper(), "[^A-Z]", "");
            return result;
        }
    }
}
