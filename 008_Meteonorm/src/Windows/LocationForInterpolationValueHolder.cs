/*
 * Flattens a Location into bindable display properties: its id, name, WGS coordinates as text, a
 * translated altitude label and the twelve monthly gh values from its imported data. Values are
 * copied once at construction, so later changes to the location need a new instance to appear.
 */
using Meteonorm.Models;
using DORLATRA.Shared.Translation;

namespace Meteonorm.Windows
{
    public class LocationForInterpolationValueHolder
    {
        public string Guid { get; set; }
        public string Name { get; set; }
        public string Coordinates { get; set; }
        public string Altitude { get; set; }
        public float? GhJan { get; set; }
        public float? GhFeb { get; set; }
        public float? GhMar { get; set; }
        public float? GhApr { get; set; }
        public float? GhMay { get; set; }
        public float? GhJun { get; set; }
        public float? GhJul { get; set; }
        public float? GhAug { get; set; }
        public float? GhSep { get; set; }
        public float? GhOct { get; set; }
        public float? GhNov { get; set; }
        public float? GhDec { get; set; }

        public LocationForInterpolationValueHolder(Location l)
        {
            Guid = l.id;
            Name = l.name;
            Coordinates = l.Coordinates.WGS.ToString();
            // The format string is translated before the altitude is inserted, so each translation
            // must keep the {0} placeholder.
            Altitude = string.Format("{0} a.s.l.".Translate(), l.Coordinates.Altitude);

            // Month arguments run from 1 for January to 12 for December. The properties are
            // nullable, so GetValue may give no value for a month.
            GhJan = l.Data.ImportedData.GetValue(ImportedDataHeaders.gh, 1);
            GhFeb = l.Data.ImportedData.GetValue(ImportedDataHeaders.gh, 2);
            GhMar = l.Data.ImportedData.GetValue(ImportedDataHeaders.gh, 3);
            GhApr = l.Data.ImportedData.GetValue(ImportedDataHeaders.gh, 4);
            GhMay = l.Data.ImportedData.GetValue(ImportedDataHeaders.gh, 5);
            GhJun = l.Data.ImportedData.GetValue(ImportedDataHeaders.gh, 6);
            GhJul = l.Data.ImportedData.GetValue(ImportedDataHeaders.gh, 7);
            GhAug = l.Data.ImportedData.GetValue(ImportedDataHeaders.gh, 8);
            GhSep = l.Data.ImportedData.GetValue(ImportedDataHeaders.gh, 9);
            GhOct = l.Data.ImportedData.GetValue(ImportedDataHeaders.gh, 10);
            GhNov = l.Data.ImportedData.GetValue(ImportedDataHeaders.gh, 11);
            GhDec = l.Data.ImportedData.GetValue(ImportedDataHeaders.gh, 12);
        }
    }
}
