/*
 * Describes one output format: its identity, descriptive texts, file extension, and flags for the
 * options and time resolutions it offers.
 */
using Meteonorm.Helpers.Misc;
using System.Data.SQLite;

namespace Meteonorm.Models
{
    public class SystemOutputFormat
    {
        public int ID { get; set; }

        public string Name { get; set; }

        public string Group { get; set; }

        public string Parameter { get; set; }

        public string Info { get; set; }

        public string Extension { get; set; }

        public bool IgnoresInclination { get; set; }

        public bool HasOrientation { get; set; }

        public bool HasAlbedo { get; set; }

        public bool HasMinutesOutput { get; set; }

        public bool HasTenMinutesOutput { get; set; }

        public bool HasHourOutput { get; set; }

        public bool HasDayOutput { get; set; }

        public bool HasMonthOutput { get; set; }

        /// <summary>
        /// By default a format offers hourly, daily and monthly output with a 'dat' extension;
        /// minute and ten-minute output stay off unless set.
        /// </summary>
        public SystemOutputFormat()
        {
            HasHourOutput = true;
            HasDayOutput = true;
            HasMonthOutput = true;
            Extension = "dat";
        }
    }
}
