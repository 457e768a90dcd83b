/*
 * Names the fixed IDs for the standard, custom and minute output formats and looks formats up in
 * the running application's list.
 */
using System.Linq;
using Meteonorm.Helpers.Misc;
using Microsoft.VisualBasic.FileIO;
using DORLATRA.Shared.Logging;

namespace Meteonorm.Models
{
    public static class OutputFormatsHelper
    {
        public const int IDForStandardOutputFormat = 1;
        public const int IDForCustomOutputFormats = 5;
        public const int IDForMinuteOutputFormat = 98;


        public static SystemOutputFormat GetOutputFormatByID(int id)
        {
            var app = (App)System.Windows.Application.Current;
            // An unknown ID yields a fresh 'User defined' format without daily output instead of
            // an error.
            if (!app.State.SystemOutputFormats.Any(f => f.ID == id))
            {
                return new SystemOutputFormat(){HasDayOutput = false,Extension="dat", Name = "User defined"};
            }
            return app.State.SystemOutputFormats.First(f => f.ID == id);
        }
    }
}
