/*
 * Turns a semicolon-separated measurement file into a text file with one summed energy value per
 * data row. The flags in ExportPVsolDataSeries choose which named columns are added together. The
 * header block is found by its content before the data rows are read. The method returns false
 * when the input cannot be parsed and true after a complete run.
 */
using System;
using System.IO;
using System.Linq;

namespace QuareTix.GeoTSol
{
    public static class ResultsExport
    {
        public static bool ElectricConsumers(string inputFile, string outputFile, ExportPVsolDataSeries dataSeries)
        {
            Common.UnitConversion.Unit engineeringUnit = Common.UnitConversion.Unit.Wattstunden;

            //falls existent, neue Datei erstellen
            if (File.Exists(outputFile))
            {
                try
                {
                    File.Delete(outputFile);
                }
                catch (IOException ex)
                {
                    SimpleMessageBox.Show(ex.Message, Deklarationen.Properties.Resources.RS_Fehler, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return true;
                }
            }

            //Parser initialisieren
            using (Microsoft.VisualBasic.FileIO.TextFieldParser parser = new Microsoft.VisualBasic.FileIO.TextFieldParser(inputFile, System.Text.Encoding.GetEncoding(1250)))
            {
                parser.SetDelimiters(";");

                using (FileStream fsOut = new FileStream(outputFile, FileMode.Create, FileAccess.Write))
                using (StreamWriter w = new StreamWriter(fsOut))
                {
                    try
                    {
                        //Index finden
                        System.Collections.Generic.Dictionary<string, int> index = new System.Collections.Generic.Dictionary<string, int>();
                        // Column names to look for; only series whose flag is set are searched.
                        System.Collections.Generic.List<string> indexables = new System.Collections.Generic.List<string>();
                        if (dataSeries.Quellenpumpe)
                            indexables.Add("WMZ_Brunnen");
                        if (dataSeries.Waermepumpe)
                            indexables.Add("WMZ_Heizung");
                        if (dataSeries.Heizstab)
                            indexables.Add("WMZ_Heizstab");
                        if (dataSeries.Solarkreispumpe)
                            indexables.Add("WMZ_Solarkreis");
                        if (dataSeries.PVHaushaltsVerbrauch)
                            indexables.Add("Verbrauchszähler");
                        // Expected header layout: records are read until one whose first field is
                        // "Name", followed by a units line, the category line, a label line and a
                        // start-time line, and then the data rows.
                        System.Collections.Generic.IList<string> headerFields;

                        //Index-Zeile finden
                        do
                            headerFields = parser.ReadFields();
                        while (!parser.EndOfData & !headerFields[0].Equals("Name"));

                        //Einheiten überspringen
                        parser.ReadLine();

                        //Kategorien einlesen
                        headerFields = parser.ReadFields();
                        foreach (string indexable in indexables)
                        {
                            var j = headerFields.IndexOf(indexable);
                            // A column at position 0 or not found (-1) is skipped, so a series
                            // missing from the file adds nothing to the sum.
                            if (j > 0)
                                index.Add(indexable, j);
                        }

                        //Labels und Startzeitpunkt überspringen
                        parser.ReadLine();
                        // The second skip passes the start-time line; every line after it is
                        // treated as a data row.
                        parser.ReadLine();

                        //Restliche Zeilen auswerten
                        do
                        {
                            var fields = parser.ReadFields();
                            // Starts at zero for each row, so a row with no indexed series writes
                            // 0.
                            double value = 0;
                            foreach (var dataLocation in index.Where((variable) => variable.Value != -1))
                            {
                                double parseValue;
                                // The invariant culture uses '.' as the decimal point.
                                // NumberStyles.Number allows no exponent, so "1E-3" fails here, is
                                // retried as a decimal with AllowExponent and gives 0.001. A field
                                // that fails both ends the export with false.
                                if (!double.TryParse(fields[dataLocation.Value], System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out parseValue))
                                {
                                    decimal parseDecimal;
                                    if (!decimal.TryParse(fields[dataLocation.Value], System.Globalization.NumberStyles.Number | System.Globalization.NumberStyles.AllowExponent, System.Globalization.CultureInfo.InvariantCulture, out parseDecimal))
                                        return false;
                                    else
                                        parseValue = (double)parseDecimal;
                                }
                                // Each field is taken as Kilowattstunden, converted to its SI
                                // value and then to Wattstunden before it is added.
                                double currentValue = Common.UnitConversion.UnitConvert.ToUserValue(Common.UnitConversion.UnitConvert.ToSIvalue(parseValue, Common.UnitConversion.Unit.Kilowattstunden), engineeringUnit);
                                value += currentValue;
                            }
                            // Writes one output line per input data row, always with '.' as the
                            // decimal point.
                            w.WriteLine(value.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        } while (!parser.EndOfData);
                    }
                    catch
                    {
                        // Any exception, such as a row too short for an indexed column or a header
                        // that is never found, ends with false; lines already written stay in the
                        // output file.
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
