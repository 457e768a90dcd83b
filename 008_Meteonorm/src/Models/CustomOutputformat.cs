/*
 * Holds one user-defined output layout (selected parameters in order, unit choices, delimiter,
 * header style and file extension) and stores it as a .muf text file. Save writes one line per
 * entry of the full parameter list, then one comma-separated metadata line. Each parameter line
 * holds that parameter's 1-based position in the selection, or 0 if it is not selected. Load reads
 * the same layout back and matches each row's 0-based line number to a parameter's MufIndex. Both
 * methods must get the same full list, because the row index is the only link between a line in
 * the file and a parameter.
 */
using Meteonorm.Helpers.Misc;
using DORLATRA.Shared.Logging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Meteonorm.Models
{
    public class CustomOutputformat
    {
        public string Name { get; set; }

        public string Filename { get; set; }

        /// <summary>
        /// Selected parameters in output order; their order here becomes the positions Save writes,
        /// and Load rebuilds it in that order.
        /// </summary>
        public List<OutputformatParameter> MyParameters { get; set; }

        public UnitMonthlyValues UnitMonthlyValues { get; set; }

        public UnitTemperature UnitTemperature { get; set; }

        public UnitWind UnitWind { get; set; }

        public UnitHourlyValues UnitHourlyValues { get; set; }

        public UnitAirPressure UnitAirPressure { get; set; }

        public Hyphen Hyphen { get; set; }

        /// <summary>
        /// Delimiter text. After Load it holds escaped sequences (a typed backslash-n or
        /// backslash-t); Save replaces it with the literal delimiter characters.
        /// </summary>
        public string HyphenFreeEntry { get; set; }

        public Headers Headers { get; set; }

        public string Extension { get; set; }

        public CustomOutputformat()
        {
            // Kept when a loaded file has only 13 metadata fields and so carries no extension.
            Extension = "dat";
        }

        /// <summary>
        /// Removes the .muf file. Any failure, including a null Filename, is logged and swallowed,
        /// so callers never see an error.
        /// </summary>
        public void DeleteMyself()
        {
            try
            {
                File.Delete(Filename);
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
            }
        }

        /// <summary>
        /// Copies the list but shares the parameter objects, so adding, removing or reordering in
        /// MyParameters leaves initialList unchanged.
        /// </summary>
        public void Initialize(IEnumerable<OutputformatParameter> initialList)
        {
            // Create by copying
            MyParameters = new List<OutputformatParameter>(initialList);
        }

        public void Save(ObservableCollection<OutputformatParameter> allParameters)
        {
            // A new format gets its path from Name; an existing path is kept even if Name has
            // changed since.
            if (Filename == null)
            {
                // new entry
                Filename = Path.Combine(Directories.CustomFormatsDirectory, $"{this.Name}.muf");
            }

            //Saving to the muf file           
            switch (this.Hyphen)
            {
                case Hyphen.commata: HyphenFreeEntry = ","; break;
                case Hyphen.tab: HyphenFreeEntry = "\t"; break;
                case Hyphen.semicolon: HyphenFreeEntry = ";"; break;
                // Free entry turns the escaped forms typed by the user into real newline and tab
                // characters; HyphenFreeEntry must not be null here. For the other Hyphen values,
                // any earlier free text is overwritten.
                case Hyphen.freeEntry:
                    HyphenFreeEntry = HyphenFreeEntry.Replace("\\n", Environment.NewLine);
                    HyphenFreeEntry = HyphenFreeEntry.Replace("\\t", "\t");
                    break;
            }

            // Prepare muf attributes
            var mufText = "";

            // One slot per known parameter, indexed by MufIndex; unselected slots stay 0, and
            // every selected MufIndex must be below allParameters.Count. Example: selection
            // [MufIndex 4, MufIndex 1] in a list of 6 gives 0,2,0,0,1,0.
            var mufIndeces = new int[allParameters.Count];
            var counter = 1;

            foreach (var parameter in this.MyParameters)
            {
                mufIndeces[parameter.MufIndex] = counter;
                counter++;
            }

            mufText += string.Join("\n", mufIndeces);
            mufText += "\n";
            // Metadata line with 14 fields: delimiter code, quoted delimiter, five unit codes each
            // followed by its bracketed description, header code and quoted extension. Load reads
            // back the codes and the extension and skips the descriptions.
            mufText += string.Format("{0},\"{1}\",{2},\"[{3}]\",{4},\"[{5}]\",{6},\"[{7}]\",{8},\"[{9}]\",{10},\"[{11}]\",{12},\"{13}\"",
                (int)Hyphen,
                HyphenFreeEntry,
                (int)UnitAirPressure,
                Attributes.Description(UnitAirPressure),
                (int)UnitHourlyValues,
                Attributes.Description(UnitHourlyValues),
                (int)UnitMonthlyValues,
                Attributes.Description(UnitMonthlyValues),
                (int)UnitTemperature,
                Attributes.Description(UnitTemperature),
                (int)UnitWind,
                Attributes.Description(UnitWind),
                (int)Headers,
                Extension
                );

            // Overwrites any existing file at Filename.
            using (StreamWriter file = new StreamWriter(Filename))
            {
                file.Write(mufText);
                file.Close();
            }
        }

        public void Load(ObservableCollection<OutputformatParameter> allParameters)
        {
            // Without a file, the object keeps its current parameters and settings.
            if (String.IsNullOrEmpty(Filename))
                return;

            // Cleared before parsing, so a failed read leaves the selection empty.
            MyParameters = new List<OutputformatParameter>();

            try
            {
                Dictionary<int, OutputformatParameter> allParams = new Dictionary<int, OutputformatParameter>();

                // Extracting the active parameters from the muf file
                Microsoft.VisualBasic.FileIO.TextFieldParser muffile = new Microsoft.VisualBasic.FileIO.TextFieldParser(Filename);
                muffile.SetDelimiters(",");
                muffile.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;
                // Whitespace is kept so that a tab or space delimiter stored in the metadata line
                // survives parsing.
                muffile.TrimWhiteSpace = false;

                while (!muffile.EndOfData)
                {
                    // LineNumber is the 1-based number of the line about to be read, so this is
                    // the 0-based row, which equals the MufIndex slot Save wrote for it.
                    long lineNumber = muffile.LineNumber - 1;
                    string[] currentRow = muffile.ReadFields();

                    if (currentRow != null && currentRow.Length == 1) //rows with the active parameters
                    {
                        // The value is the parameter's 1-based position in the selection; 0 means
                        // not selected. A non-numeric value throws and is reported through the
                        // catch below.
                        int mufIndex = Int32.Parse(currentRow[0]);
                        if (mufIndex != 0) // meteo-headers will not considered
                        {
                           
                            foreach (var outputformatParameter in allParameters.Where(p => p.MufIndex == lineNumber))
                            {
                                // Keyed by 0-based position, so a position repeated in the file
                                // makes Add throw. Only the first parameter with this MufIndex is
                                // taken.
                                allParams.Add(mufIndex - 1, outputformatParameter);
                                break;
                            }
                        }

                    }
                    else if (currentRow != null && (currentRow.Length == 13 || currentRow.Length == 14)) // last 13/14 lines with the metadata
                    {
                        // Fields 3, 5, 7, 9 and 11 hold unit descriptions and are not read back.
                        // Without a 14th field, Extension keeps its current value.
                        Hyphen currentHyphen = (Hyphen)Int32.Parse(currentRow[0]);
                        Hyphen = currentHyphen;

                        HyphenFreeEntry = currentRow[1];
                        UnitAirPressure = (UnitAirPressure)Int32.Parse(currentRow[2]);
                        UnitHourlyValues = (UnitHourlyValues)Int32.Parse(currentRow[4]);
                        UnitMonthlyValues = (UnitMonthlyValues)Int32.Parse(currentRow[6]);
                        UnitTemperature = (UnitTemperature)Int32.Parse(currentRow[8]);
                        UnitWind = (UnitWind)Int32.Parse(currentRow[10]);
                        Headers = (Headers)Int32.Parse(currentRow[12]);

                        if (currentRow.Length == 14)
                        {
                            Extension = currentRow[13];
                        }


                        //Converting HyphenFreeEntry to a readable Escaped Format
                        HyphenFreeEntry = HyphenFreeEntry.Replace(Environment.NewLine, "\\n");
                        // Together with the replacement above, this reverses Save's unescaping so
                        // the value can be shown and edited as text again.
                        HyphenFreeEntry = HyphenFreeEntry.Replace("\t", "\\t");

                        // The metadata line is the last one, so reading stops here.
                        break;
                    }
                    else
                    {
                        muffile.Close();
                        // Any other field count aborts the load, including a row that is neither a
                        // position nor metadata.
                        throw new Exception(String.Format("Invalid muf file: Unknown number of fields on line {0}.", lineNumber));
                    }
                }


                // Rebuilds the selection in ascending position order and drops positions at or
                // beyond allParameters.Count. Example: position 2 on row 4 and position 1 on row 1
                // give [row 1's parameter, row 4's parameter].
                for (var index = 0; index < allParameters.Count; index++)
                {
                   if(allParams.ContainsKey(index))
                        MyParameters.Add(allParams[index]);
                }
                muffile.Close();
            }
            catch (Exception e)
            {
                Logger.Exception(e);
                // Every failure is logged, then reaches the caller as one exception carrying the
                // format Name and the original message.
                throw new Exception(String.Format("Trouble reading muf file '{0}': {1}", this.Name, e.Message));
            }
        }
    }
}
