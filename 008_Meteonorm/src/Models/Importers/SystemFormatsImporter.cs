/*
 * Reads the catalogue of output formats from XML. Each group adds its title to groupNames and one
 * SystemOutputFormat per item, tagged with that title. Load errors and malformed items are not
 * caught and reach the caller.
 */
using DllAccess;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Meteonorm.Models.Importers
{
    public static class SystemFormatsImporter
    {
        public static List<SystemOutputFormat> ImportSystemFormatsFromXML(string filename, out List<string> groupNames)
        {
            var systemOutputFormats = new List<SystemOutputFormat>();
            groupNames = new List<string>();

            XDocument xml = XDocument.Load(filename);

            // A title is added even for a group without items. Descendants also matches nested
            // elements, so an item inside a nested group is counted for both groups.
            foreach (var group in xml.Descendants("group"))
            {
                var groupName = group.Attribute("title").Value;
                groupNames.Add(groupName);

                /* specific Handling for XML data */
                foreach (var item in group.Descendants("item"))
                {
                    // The value, name and parameter attributes and the tooltip element are
                    // required: a missing one throws, as does a non-integer value. Extension
                    // defaults to "dat". Flags are true only for the exact text "true".
                    var systemOutputFormat = new SystemOutputFormat
                    {
                        Group = groupName,
                        ID = Int32.Parse(item.Attribute("value").Value),
                        Name = item.Attribute("name").Value,
                        Parameter = item.Attribute("parameter").Value,
                        Info = item.Element("tooltip").Value,
                        Extension = item.Attribute("extension") != null ? item.Attribute("extension").Value : "dat",
                        HasOrientation = item.Attribute("orientation") != null && item.Attribute("orientation").Value == "true",
                        HasAlbedo = item.Attribute("albedo") != null && item.Attribute("albedo").Value == "true",
                    };

                    // Unlike orientation and albedo, these flags are assigned only when the
                    // attribute exists, so an absent attribute keeps the SystemOutputFormat
                    // default.
                    if (item.Attribute("minutesoutput") != null)
                    {
                        systemOutputFormat.HasMinutesOutput = item.Attribute("minutesoutput").Value == "true";
                    }

                    if (item.Attribute("tenminutesoutput") != null)
                    {
                        systemOutputFormat.HasTenMinutesOutput = item.Attribute("tenminutesoutput").Value == "true";
                    }

                    if (item.Attribute("houroutput") != null)
                    {
                        systemOutputFormat.HasHourOutput = item.Attribute("houroutput").Value == "true";
                    }

                    if (item.Attribute("dayoutput") != null)
                    {
                        systemOutputFormat.HasDayOutput = item.Attribute("dayoutput").Value == "true";
                    }

                    if (item.Attribute("monthoutput") != null)
                    {
                        systemOutputFormat.HasMonthOutput = item.Attribute("monthoutput").Value == "true";
                    }

                    if (item.Attribute("ignoresinclination") != null)
                    {
                        systemOutputFormat.IgnoresInclination = item.Attribute("ignoresinclination").Value == "true";
                    }

                    systemOutputFormats.Add(systemOutputFormat);
                }
            }

            return systemOutputFormats;
        }
    }
}
