/*
 * Builds a paginated C1 print document that summarises one location's calculation result. It reads
 * coordinates, model names and time periods from the location and its result. It parses the
 * semicolon-separated montemp text, passed in as a string, into monthly rows, yearly sums,
 * key/value pairs and extra notes. It then lays these out as heading tables, monthly data tables
 * split into column slices, and 300-dpi snapshots of the preview window's WPF charts and legends.
 * GenerateDefaultReport drives the whole flow and calls the private helpers for chart images,
 * legend centring, the horizon picture and the period strings. Image sizes come from each visual's
 * current descendant bounds.
 */
using C1.C1Preview;
using DllAccess;
using Meteonorm.Helpers;
using Meteonorm.Helpers.Misc;
using Meteonorm.Models;
using Meteonorm.Windows;
using Microsoft.VisualBasic.FileIO;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Media;
using DORLATRA.Shared.Logging;
using DORLATRA.Shared.Translation;

namespace Meteonorm.Views
{
    /// <summary>
    /// The class holds no fields, so each method works only on its arguments and the calls need no
    /// particular order.
    /// </summary>
    public static class ReportGenerator
    {
        /// <summary>
        /// Generate a default report based on the inputs of a local file.
        /// </summary>
        /// <returns>The generated C1PrintDocument (similar to what is generated, when clicked on the 'Report' button in the preview window).</returns>
        public static C1PrintDocument GenerateDefaultReport(Location location, string montempFile, PreviewViewer previewWindow, bool demoMode, ResultInformationHolder resultInformations, Horicatcher hori)
        {
            string locationName = location.name;
            DLLResult result = location.CalculationResult;
            // The value is rounded to three decimals, so 47.37689 becomes 47.377. It is later
            // printed with the invariant culture, so the decimal separator is always a point.
            double latitude = Math.Round(location.Coordinates.Latitude, 3);
            double longitude = Math.Round(location.Coordinates.Longitude, 3);
            double? altitude = location.Coordinates.Altitude;

            string climateRegion = result.ClimateRegion;
            // Each enum value is turned into display text through its description attribute, and
            // that text is then translated.
            string radiationModel = Attributes.Description(result.CalculationSettings.RadiationModel).Translate();
            string temperatureModel = Attributes.Description(result.CalculationSettings.TemperatureModel).Translate();
            string titlModel = Attributes.Description(result.CalculationSettings.TiltModel).Translate();

            // FetchCurrentlyUsedTimeperiods fills index 0 from the radiation settings and index 1
            // from the temperature settings. Read crosswise as below, timePeriodGlobalRadiation
            // holds the temperature period, and that value appears at cell [2,0] under the
            // "Temperature period" label.
            string[] timePeriods = FetchCurrentlyUsedTimeperiods(result);
            string timePeriodGlobalRadiation = timePeriods[1];         // _1 and _0 are swapped because of the datastructure; same is done in the .DataPreview class; nothing can be done about this as the DLL has to be changed
            string timePeriodTemperature = timePeriods[0];

            // When this string is empty or whitespace, the heading table leaves its WMO cells
            // blank.
            string wmo = location.GetWmo();

            // get current date
            string currentDate = DateTime.Now.ToString(CultureInfo.InvariantCulture);

            // note down additional data
            List<string> addInfo = new List<string>();

            // This is true only for a positive computed inclination together with an output format
            // that does not ignore inclination. It adds an azimuth/inclination row pair to the
            // content table, which then has 6 rows instead of 4.
            bool showTiltAngles = result.CalculatedInclination > 0 && !OutputFormatsHelper.GetOutputFormatByID(result.CalculationSettings.OutputFormat).IgnoresInclination;

            // -- uncertainty
            addInfo.Add("Uncertainty of yearly values:".Translate() + " " + resultInformations.Uncertainty);

            // -- Trend
            addInfo.Add("Trend of Gh / decade:".Translate() + " " + resultInformations.Trend);

            // -- Variability
            addInfo.Add("Variability of Gh / year:".Translate() + " " + resultInformations.Variability);

            // -- interpolation locations (radiation) 
            if (resultInformations.RadiationInterpolationLocations != "-")
            {
                addInfo.Add("Radiation interpolation locations:".Translate() + " " + resultInformations.RadiationInterpolationLocations + " " + resultInformations.RadiationShareOfSatelliteData);
            }

            // -- interpolation locations (temperature) 
            if (resultInformations.TemperatureInterpolationLocations != "-")
            {
                addInfo.Add("Temperature interpolation locations:".Translate() + " " + resultInformations.TemperatureInterpolationLocations);
            }

            // -- Uncertainties of yearly Gh
            if (resultInformations.P10AndP90ForGlobalRadiation != null)
            {
                addInfo.Add("P90 and P10 of yearly Gh, referenced to average".Translate() + ": " + resultInformations.P10AndP90ForGlobalRadiation);
            }

            // -- future scenario
            if (result.CalculationSettings.GlobalRadiationTimeperiod == GlobalRadiationTimeperiods.FutureData)
            {
                addInfo.Add("Future scenario".Translate() + ": " + result.CalculationSettings.FutureScenarioName);
            }

            // -- rest of the additional data
            List<string[]> monthlyData = new List<string[]>();
            // dataInfo receives the leading two-field rows from the tail of the file and is later
            // shown as a two-column table. The remaining tail rows go into addInfo as text lines.
            List<string[]> dataInfo = new List<string[]>();
            string[] dates;
            string[] abbreviations;
            string[] monthSum;
            // The fixed reads below expect this order: a heading line, an abbreviation line, 12
            // month lines, a sum line, two caption lines and then the tail. If any line is out of
            // place, every later row lands in the wrong section.
            using (var textFieldParser = new TextFieldParser(new StringReader(montempFile)))
            {
                textFieldParser.TextFieldType = FieldType.Delimited;
                textFieldParser.Delimiters = new string[] { ";" };     // works but to be sure: the semicolon has to be hard coded, as else for other regions not working
                textFieldParser.CommentTokens = new string[] { "-" };  // if not hard coded, than shows the variability, etc., as well and also these that are used for interpolation informations

                // first entry are dates and second one are kind of abbreviations
                dates = textFieldParser.ReadFields();
                // In both rows column 0 holds the row description, so data columns start at index
                // 1. The tables below rely on this offset.
                abbreviations = textFieldParser.ReadFields();

                // import monthly data
                for (int i = 0; i < 12; i++)
                {
                    monthlyData.Add(textFieldParser.ReadFields());
                }

                // get sum of the monthly values (should result in the yearly value)
                monthSum = textFieldParser.ReadFields();

                // move forward text ("Yearly values" and "Statistical values")
                textFieldParser.ReadLine();
                // ReadLine consumes the two caption lines whole, without splitting them into
                // fields.
                textFieldParser.ReadLine();

                // loop over .montemp file as long as it ends, but save data only if key:value structure exists; can't be done with import data as this structure will often miss, as long as there is no long term mean
                bool firstBreak = true;
                // Example: the tail rows "a;1", "b;2", "x;y;z", "c;3" put the first two into
                // dataInfo. "x; y; z" and "c; 3" go to addInfo, because firstBreak stays false
                // after the first row that does not have exactly two fields.
                while (!textFieldParser.EndOfData)
                {
                    string[] fields = textFieldParser.ReadFields();
                    if (fields != null)
                    {
                        if (firstBreak && fields.Length == 2)
                        {
                            dataInfo.Add(fields);
                        }
                        else
                        {
                            addInfo.Add(string.Join("; ", fields));
                            firstBreak = false;
                        }
                    }
                }
            }

            // month names
            var monthNames = new string[12];
            for (int i = 0; i < 12; i++)
            {
                // Row indices 0 to 11 give the twelve month names, which are translated for the
                // first column of each data table.
                monthNames[i] = Time.MonthOrYearFromRowIndex(i).Translate();
            }

            // C1 report generation -----------------------------------------------------------

            var c1Document = new C1PrintDocument();

            // -- Head (Title, Subject)
            c1Document.DocumentInfo.Title = string.Format("Meteonorm Output Preview for {0}".Translate(), locationName);
            // The creation time is formatted with the invariant culture, so it does not depend on
            // the user's regional settings.
            c1Document.DocumentInfo.Subject = string.Format("Created on {0}".Translate(), currentDate);

            // -- margins
            c1Document.PageLayout.PageSettings.TopMargin = "2cm";
            c1Document.PageLayout.PageSettings.RightMargin = "1.6cm";
            c1Document.PageLayout.PageSettings.LeftMargin = "2.7cm";
            c1Document.PageLayout.PageSettings.BottomMargin = "2.7cm";

            // -- fonts
            Font tableFont = new Font("Arial", 8);          // sizes: rendering ~> print
            Font tableFontItalic = new Font("Arial", 8, FontStyle.Italic);
            Font tableFontBold = new Font("Arial", 8, FontStyle.Bold);
            Font headingFont = new Font("Arial", 18, FontStyle.Bold);
            Font contentFont = new Font("Arial", 14);
            Font subFont = new Font("Arial", 12);

            // -- set foot
            var footerTable = new RenderTable(1, 3);
            footerTable.Width = "100%";
            footerTable.ColumnSizingMode = TableSizingModeEnum.Stretch;

            // --- insert DORLATRA logo, "Meteonorm (version of MN)" and "Page X / Y"
            footerTable.Cells[0, 0].RenderObject = new RenderImage(Image.FromFile(Directories.Resource("Images\\MN-8-logo-large.png")));
            footerTable.Cells[0, 0].RenderObject.Width = "60mm";
            footerTable.Cells[0, 0].RenderObject.Height = "20mm";
            footerTable.Cells[0, 0].RenderObject.Style.ImageAlign.AlignHorz = ImageAlignHorzEnum.Left;
            footerTable.Cells[0, 0].RenderObject.Style.ImageAlign.AlignVert = ImageAlignVertEnum.Center;

            string demoHint = demoMode ? " - Demo mode" : "";
            // The text shows the executing assembly's version, followed by " - Demo mode" when
            // demoMode is set.
            footerTable.Cells[0, 1].RenderObject = new RenderText(string.Format("Meteonorm V{0}{1}", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version, demoHint), tableFontItalic);
            footerTable.Cells[0, 1].RenderObject.Style.TextAlignHorz = AlignHorzEnum.Right;
            footerTable.Cells[0, 1].RenderObject.Style.TextAlignVert = AlignVertEnum.Center;

            // [PageNo] and [PageCount] are C1 text tags that are replaced per page when the
            // document is rendered.
            footerTable.Cells[0, 2].RenderObject = new RenderText(@"[PageNo]/[PageCount]", tableFont);
            footerTable.Cells[0, 2].RenderObject.Style.TextAlignHorz = AlignHorzEnum.Right;
            footerTable.Cells[0, 2].RenderObject.Style.TextAlignVert = AlignVertEnum.Center;

            // --- insert elements
            c1Document.PageLayout.PageFooter = footerTable;

            // -- body
            // --- header

            // ---- name of the location

            var heading = new RenderTable(4, 3);

            heading.Cols[0].Width = "11.4cm";
            heading.Cols[1].Width = "2.65cm";
            heading.Rows[2].CellStyle.Padding.Top = "3mm";
            heading.Style.TextAlignVert = AlignVertEnum.Center;

            heading.Cells[0, 0].RenderObject = new RenderText(locationName, headingFont);
            heading.Cells[1, 0].RenderObject = new RenderText("Location name".Translate(), tableFont);
            heading.Cells[0, 1].RenderObject = new RenderText(latitude.ToString(CultureInfo.InvariantCulture), contentFont);
            heading.Cells[1, 1].RenderObject = new RenderText("Latitude".Translate() + " [°N]", tableFont);
            heading.Cells[0, 2].RenderObject = new RenderText(longitude.ToString(CultureInfo.InvariantCulture), contentFont);
            heading.Cells[1, 2].RenderObject = new RenderText("Longitude".Translate() + " [°E]", tableFont);
            if (!string.IsNullOrWhiteSpace(wmo))
            {
                heading.Cells[2, 0].RenderObject = new RenderText(wmo, contentFont);
                heading.Cells[3, 0].RenderObject = new RenderText("WMO", tableFont);
            }
            // Altitude is nullable. A null value formats to an empty string, and otherwise it is
            // rounded to whole metres, so 412.6 gives "413".
            heading.Cells[2, 1].RenderObject = new RenderText(string.Format("{0:0}", altitude), contentFont);
            heading.Cells[3, 1].RenderObject = new RenderText("Altitude [m a.s.l.]".Translate(), tableFont);
            heading.Cells[2, 2].RenderObject = new RenderText(climateRegion, contentFont);
            heading.Cells[3, 2].RenderObject = new RenderText("Climate region".Translate(), tableFont);

            c1Document.Body.Children.Add(heading);

            // --- add a line
            var lineDef = new LineDef(Colors.Black);
            // A 3pt-high black rectangle spanning the full width serves as a horizontal rule under
            // the heading.
            var line = new RenderRectangle("100%", "3pt", lineDef, Colors.Black);
            line.Style.Spacing.Top = "3mm";
            c1Document.Body.Children.Add(line);

            // --- data
            var contentTable = new RenderTable(showTiltAngles ? 6 : 4, 3);
            contentTable.Style.Spacing.Top = "3mm";
            contentTable.Cols[0].Width = "5.7cm";
            contentTable.Cols[1].Width = "5.7cm";
            contentTable.Rows[2].CellStyle.Padding.Top = "3mm";
            contentTable.Style.TextAlignVert = AlignVertEnum.Center;
            contentTable.SplitHorzBehavior = SplitBehaviorEnum.SplitIfNeeded;

            contentTable.Cells[0, 0].RenderObject = new RenderText(radiationModel, subFont);
            contentTable.Cells[1, 0].RenderObject = new RenderText("Radiation model".Translate(), tableFont);
            contentTable.Cells[0, 1].RenderObject = new RenderText(temperatureModel, subFont);
            contentTable.Cells[1, 1].RenderObject = new RenderText("Temperature model".Translate(), tableFont);
            contentTable.Cells[0, 2].RenderObject = new RenderText(titlModel, subFont);
            contentTable.Cells[1, 2].RenderObject = new RenderText("Tilt radiation model".Translate(), tableFont);
            contentTable.Cells[2, 0].RenderObject = new RenderText(timePeriodGlobalRadiation.Replace("-", "–"), subFont);      // only en dash useful instead of small hyphen, to shows both times of a range
            contentTable.Cells[3, 0].RenderObject = new RenderText("Temperature period".Translate(), tableFont);
            contentTable.Cells[2, 1].RenderObject = new RenderText(timePeriodTemperature.Replace("-", "–"), subFont);
            contentTable.Cells[3, 1].RenderObject = new RenderText("Radiation period".Translate(), tableFont);
            // The horizon cells are filled under the same condition that adds the horizon page at
            // the end of the report.
            if (location.Data.HorizonType != HorizonType.None)
            {
                contentTable.Cells[2, 2].RenderObject = new RenderText(Attributes.Description(location.Data.HorizonType).Translate(), subFont);
                contentTable.Cells[3, 2].RenderObject = new RenderText("Horizon".Translate(), tableFont);
            }

            if (showTiltAngles)
            {
                contentTable.Rows[4].CellStyle.Padding.Top = "3mm";
                // "{0:0}°" rounds to whole degrees, so 179.6 becomes "180°".
                contentTable.Cells[4, 0].RenderObject = new RenderText(string.Format("{0:0}°", result.CalculatedAzimuth), subFont);
                contentTable.Cells[5, 0].RenderObject = new RenderText("Azimuth".Translate(), tableFont);
                contentTable.Cells[4, 1].RenderObject = new RenderText(string.Format("{0:0}°", result.CalculatedInclination), subFont);
                contentTable.Cells[5, 1].RenderObject = new RenderText("Inclination".Translate(), tableFont);
            }

            c1Document.Body.Children.Add(contentTable);

            // ----- print additional info
            if (addInfo.Count > 0)
            {
                var additionalInformations = new RenderText("Additional information".Translate(), subFont);
                additionalInformations.Style.Spacing.Top = "1cm";
                additionalInformations.Style.Spacing.Bottom = "3mm";
                c1Document.Body.Children.Add(additionalInformations);

                foreach (string info in addInfo)
                {
                    c1Document.Body.Children.Add(new RenderText(info, tableFont));
                }
            }

            // ---- data
            int cols = dates.Length;
            int relevantCols = cols - 1;

            int maxTablesPerPage = 8;
            int tablesNeeded = (int)Math.Ceiling((double)relevantCols / maxTablesPerPage);  // round up

            // Example: 9 data columns give tablesNeeded 2, and 9 % 2 = 1. The slice width drops to
            // 6, giving tables of 6 and 3 columns instead of 8 and 1.
            if (relevantCols % tablesNeeded == 1 && relevantCols > maxTablesPerPage)
            {
                maxTablesPerPage -= 2;                                              // prevent oneliner tables
                tablesNeeded = (int)Math.Ceiling((double)relevantCols / maxTablesPerPage);      // round up
            }

            for (int h = 0; h < tablesNeeded; h++)
            {
                // Each pass takes the slice [start, end) of the columns. With a slice width of 6
                // and 10 columns in total, h=0 covers 1–6 and h=1 covers 7–9, because end is
                // capped at cols.
                int relevantStartIndex = 1 + h * maxTablesPerPage;                                // starts at 1 because of the descriptions
                int relevantEndIndex = Math.Min(relevantStartIndex + maxTablesPerPage, cols);
                int relevantInterval = relevantEndIndex - relevantStartIndex;

                // There are 15 rows: row 0 holds the column headings, row 1 the abbreviations,
                // rows 2–13 the months and row 14 the yearly sums. Column 0 holds the
                // descriptions.
                var data = new RenderTable(15, relevantInterval + 1)
                {
                    Width = "100%",
                };

                data.Style.Spacing.Top = "1cm";
                data.Style.Font = tableFont;
                data.CellStyle.Borders.Bottom = new LineDef("0.5pt", Colors.Black);
                data.CellStyle.Padding.All = "1.411mm";
                data.Style.TextAlignHorz = AlignHorzEnum.Right;
                data.Style.TextAlignVert = AlignVertEnum.Center;

                // table row, col0
                data.Cols[0].Width = "4cm";
                data.Cols[0].Style.TextAlignHorz = AlignHorzEnum.Left;

                // row0 style
                data.Rows[0].Style.Font = tableFontBold;
                // The first two rows are marked as a header group, so they repeat if C1 breaks the
                // table across pages.
                data.RowGroups[0, 2].Header = TableHeaderEnum.All;
                data.Rows[0].Style.Borders.Bottom = LineDef.Empty;

                // row13 and 14
                data.Rows[13].Style.Borders.Bottom = LineDef.Default;
                data.Rows[14].Style.Borders.Bottom = new LineDef("0.5pt", Colors.Black);

                // This is true when imported radiation data starts after January. Each month label
                // then gets a year so the wrap-around is visible.
                bool startEmpty = result.GlobalRadiationDataSource == DataSource.ImportedData && result.GlobalRadiationImportedDataMonth > 1;

                data.Rows[14].CellStyle.Padding.Top = "2.822mm";
                data.Rows[14].CellStyle.Spacing.Bottom = "0.5pt";

                // insert data
                // -- headings
                for (int i = 0; i < relevantInterval; i++)
                {
                    data.Cells[0, i + 1].Text = dates[relevantStartIndex + i];
                    // "[C]" in the unit abbreviations is rewritten to "[°C]".
                    data.Cells[1, i + 1].Text = abbreviations[relevantStartIndex + i].Replace("[C]", "[°C]");
                }

                // -- months
                data.Cells[0, 0].Text = "Month".Translate();
                data.Cells[1, 0].Text = "";             // leave empty as these names are already translated (upper section)

                for (int i = 0; i < 12; i++)
                {
                    string startAdditionIfNecessary = "";
                    if (startEmpty)
                    {
                        // Example: with a start month of 7 and year 2015, January–June (i+1 < 7)
                        // are labelled 2016 and July–December are labelled 2015.
                        int iYear = result.GlobalRadiationImportedDataYear;
                        if (i + 1 < result.GlobalRadiationImportedDataMonth)
                        {
                            iYear++;
                        }

                        startAdditionIfNecessary = iYear.ToString();
                    }

                    data.Cells[2 + i, 0].Text = string.Format("{0} {1}", monthNames[i], startAdditionIfNecessary);
                }

                // -- actual data (monthname and year remain -empty for index reasons)
                int ai = 2;

                foreach (var item in monthlyData)
                {
                    for (int i = 0; i < relevantInterval; i++)
                    {
                        data.Cells[ai, i + 1].Text = item[relevantStartIndex + i];
                    }
                    ai++;
                }

                data.Cells[ai, 0].Text = "Year".Translate();

                // -- yearly values
                for (int i = 0; i < relevantInterval; i++)
                {
                    data.Cells[ai, i + 1].Text = monthSum[relevantStartIndex + i];
                }

                // add and add pagebreak, if necessary
                if (h % 2 == 0 && tablesNeeded - h > 1)
                {
                    data.BreakAfter = BreakEnum.Page;
                }

                c1Document.Body.Children.Add(data);
            }

            // --- add additional information table
            var additionalData = new RenderTable(dataInfo.Count, 2);
            additionalData.Style.Spacing.Top = "3mm";
            additionalData.Cols[0].Width = "2cm";
            additionalData.Style.Font = tableFont;
            int di = 0;

            foreach (var item in dataInfo)
            {
                additionalData.Cells[di, 0].Text = item[0];
                additionalData.Cells[di, 1].Text = item[1];
                di++;
            }

            // The page break makes the chart section start on a fresh page.
            additionalData.BreakAfter = BreakEnum.Page;
            c1Document.Body.Children.Add(additionalData);

            // ---- charts
            c1Document.Body.Children.Add(new RenderText("Monthly radiation".Translate(), contentFont));
            c1Document.Body.Children.Add(ConvertChartToImage(previewWindow.RadiationChart, 0));
            // The legend is drawn shifted right by half the width difference, so it sits centred
            // under its chart.
            c1Document.Body.Children.Add(ConvertChartToImage(previewWindow.RadiationLegend, CalculateLeftOffset(previewWindow.RadiationChart, previewWindow.RadiationLegend)));
            c1Document.Body.Children.Add(new RenderEmpty("1cm"));
            c1Document.Body.Children.Add(new RenderText("Daily global radiation".Translate(), contentFont));
            c1Document.Body.Children.Add(ConvertChartToImage(previewWindow.DailyGlobalRadiationChart, 0));
            c1Document.Body.Children.Add(new RenderEmpty("1cm"));

            c1Document.Body.Children.Add(new RenderText("Monthly temperature".Translate(), contentFont));
            c1Document.Body.Children.Add(ConvertChartToImage(previewWindow.TemperatureChart, 0));
            // An empty object carrying a page break starts the daily temperature chart on a new
            // page.
            c1Document.Body.Children.Add(new RenderEmpty(BreakEnum.Page));
            c1Document.Body.Children.Add(new RenderText("Daily temperature".Translate(), contentFont));
            c1Document.Body.Children.Add(ConvertChartToImage(previewWindow.DailyTemperatureChart, 0));
            c1Document.Body.Children.Add(ConvertChartToImage(previewWindow.DailyTemperatureLegend, CalculateLeftOffset(previewWindow.DailyTemperatureChart, previewWindow.DailyTemperatureLegend)));
            c1Document.Body.Children.Add(new RenderEmpty("1cm"));
            c1Document.Body.Children.Add(new RenderText("Precipitation".Translate(), contentFont));
            c1Document.Body.Children.Add(ConvertChartToImage(previewWindow.PrecipitationChart, 0));
            c1Document.Body.Children.Add(ConvertChartToImage(previewWindow.PrecipitationLegend, CalculateLeftOffset(previewWindow.PrecipitationChart, previewWindow.PrecipitationLegend)));
            c1Document.Body.Children.Add(new RenderEmpty("1cm"));
            c1Document.Body.Children.Add(new RenderText("Sunshine duration".Translate(), contentFont));
            c1Document.Body.Children.Add(ConvertChartToImage(previewWindow.SunshineChart, 0));
            c1Document.Body.Children.Add(ConvertChartToImage(previewWindow.SunshineLegend, CalculateLeftOffset(previewWindow.SunshineChart, previewWindow.SunshineLegend)));

            // horizon stuff
            if (location.Data.HorizonType != HorizonType.None)
            {
                c1Document.Body.Children.Add(new RenderEmpty(BreakEnum.Page));
                c1Document.Body.Children.Add(new RenderText("Horizon".Translate(), contentFont));
                var rendImage = GetHorizonImage(hori);
                c1Document.Body.Children.Add(rendImage);

                // add information below image
                var horizonData = new RenderTable(2, 6);
                horizonData.Width = "80%";
                horizonData.ColumnSizingMode = TableSizingModeEnum.Distribute;
                horizonData.Style.Spacing.Top = "3mm";
                horizonData.CellStyle.TextAlignHorz = AlignHorzEnum.Left;
                horizonData.CellStyle.TextAlignVert = AlignVertEnum.Top;
                horizonData.CellStyle.Spacing.Bottom = "3mm";

                // table row, col0
                horizonData.Cols[0].Width = "1.5cm";
                horizonData.Cols[1].Width = "2cm";
                horizonData.Cols[2].Width = "1.5cm";
                horizonData.Cols[3].Width = "3cm";
                horizonData.Cols[4].Width = "1.5cm";
                horizonData.Cols[5].Width = "2.5cm";

                int colIterator = 0;

                // add user horizon/sun path/sun reflections to report
                try
                {
                    var finalHorizon = Image.FromFile(Directories.Resource("Images\\final_horizon.png"));
                    horizonData.Cells[0, 0].Style.ImageAlign.StretchHorz = false;
                    horizonData.Cells[0, 0].Style.ImageAlign.StretchVert = false;
                    horizonData.Cells[0, 0].RenderObject = new RenderImage(finalHorizon);
                    horizonData.Cells[0, 1].RenderObject = new RenderText("Final horizon".Translate(), tableFont);

                    // The topographical and custom entries appear only when the editor holds user
                    // horizon points. They take column pairs 2–3 and 4–5.
                    if (hori.HorizonEditor.UserHorizon.Count != 0)
                    {
                        colIterator += 2;

                        var topoHorizon = Image.FromFile(Directories.Resource("Images\\topo_horizon.png"));
                        horizonData.Cells[0, colIterator].Style.ImageAlign.StretchHorz = false;
                        horizonData.Cells[0, colIterator].Style.ImageAlign.StretchVert = false;
                        horizonData.Cells[0, colIterator].RenderObject = new RenderImage(topoHorizon);
                        horizonData.Cells[0, colIterator + 1].RenderObject = new RenderText("Topographical horizon".Translate(), tableFont);

                        colIterator += 2;

                        horizonData.Cells[0, colIterator].Style.ImageAlign.StretchHorz = false;
                        horizonData.Cells[0, colIterator].Style.ImageAlign.StretchVert = false;

                        horizonData.Cells[0, colIterator].RenderObject = new RenderImage(Image.FromFile(Directories.Resource("Images\\user_horizon.png")));
                        horizonData.Cells[0, colIterator + 1].RenderObject = new RenderText("Custom horizon".Translate(), tableFont);
                    }

                    // Row 1 is filled from the left again. Reflections use pair 0–1 when sun paths
                    // are off, and pair 2–3 when sun paths are on.
                    colIterator = 0;
                    if (hori.HorizonEditor.SunPathsEnabled)
                    {
                        horizonData.Cells[1, colIterator].Style.ImageAlign.StretchHorz = false;
                        horizonData.Cells[1, colIterator].Style.ImageAlign.StretchVert = false;
                        horizonData.Cells[1, colIterator].RenderObject = new RenderImage(Image.FromFile(Directories.Resource("Images\\sun_traj.png")));
                        horizonData.Cells[1, colIterator + 1].RenderObject = new RenderText("Sun paths".Translate(), tableFont);

                        colIterator += 2;
                    }

                    if (hori.HorizonEditor.ReflectionPathsEnabled)
                    {
                        horizonData.Cells[1, colIterator].Style.ImageAlign.StretchHorz = false;
                        horizonData.Cells[1, colIterator].Style.ImageAlign.StretchVert = false;
                        horizonData.Cells[1, colIterator].RenderObject = new RenderImage(Image.FromFile(Directories.Resource("Images\\sun_reflect.png")));
                        horizonData.Cells[1, colIterator + 1].RenderObject = new RenderText("Reflections".Translate(), tableFont);
                    }
                }
                catch (Exception e)
                {
                     Logger.Exception(e);
                }

                c1Document.Body.Children.Add(horizonData);

                // add horizon name
                if (location.Data.HorizonFile != null)
                {
                    // The originally loaded file name is preferred when present. Otherwise the
                    // current horizon file name is shown.
                    string horizonFileName = location.Data.UnmodifiedLoadedHorizonFile ?? location.Data.HorizonFile;

                    RenderText horizonSource = new RenderText(string.Format("Horizon filename: {0}".Translate(), horizonFileName), tableFont);
                    c1Document.Body.Children.Add(horizonSource);
                }
            }

            return c1Document;
        }

        /// <summary>
        /// The visual is drawn into a 300-dpi bitmap, which is encoded as PNG and wrapped as a C1
        /// image. The offset adds blank space on the left.
        /// </summary>
        private static RenderImage ConvertChartToImage(System.Windows.Media.Visual chart, double offset)
        {
            var bounds = VisualTreeHelper.GetDescendantBounds(chart);
            // WPF bounds are in 96-dpi units, so pixel sizes scale by 300/96. For example, 480
            // units wide with offset 0 gives 1500 pixels.
            var bmp = new System.Windows.Media.Imaging.RenderTargetBitmap(
                (int)((bounds.Width + offset) * 300 / 96),
                (int)(bounds.Height * 300 / 96),
                300, 300, System.Windows.Media.PixelFormats.Pbgra32);

            var visual = new DrawingVisual();

            using (var context = visual.RenderOpen())
            {
                var visualBrush = new VisualBrush(chart);
                // Painting through a VisualBrush at (offset, 0) shifts the whole visual right. The
                // bitmap was widened by the same amount, so nothing is clipped on the right.
                context.DrawRectangle(visualBrush, null, new System.Windows.Rect(
                    new System.Windows.Point(offset, 0),
                    bounds.Size));
            }

            bmp.Render(visual);

            var pngEncoder = new System.Windows.Media.Imaging.PngBitmapEncoder();
            pngEncoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(bmp));
            var stream = new MemoryStream();
            pngEncoder.Save(stream);
            // Save leaves the stream at its end, so it is rewound before the image is decoded from
            // it. The stream stays open because an image created by Image.FromStream needs its
            // stream for its lifetime.
            stream.Seek(0, SeekOrigin.Begin);

            return new RenderImage(Image.FromStream(stream));
        }

        /// <summary>
        /// Returns null when no horizon catcher is passed. Otherwise it wraps the image stream
        /// supplied by the horizon editor.
        /// </summary>
        private static RenderImage GetHorizonImage(Horicatcher horicatcher)
        {
            if (horicatcher == null)
                return null;

            return new RenderImage(Image.FromStream(horicatcher.HorizonEditor.GetHorizonImage()));
        }

        /// <summary>
        /// This gives half the width difference between chart and legend. For example, a 600-wide
        /// chart and a 200-wide legend give 200, so the legend bitmap is 400 units wide, 1250
        /// pixels.
        /// </summary>
        private static double CalculateLeftOffset(System.Windows.Media.Visual chart, System.Windows.Media.Visual legend)
        {
            var chartBounds = VisualTreeHelper.GetDescendantBounds(chart);
            var legendBounds = VisualTreeHelper.GetDescendantBounds(legend);

            return (chartBounds.Width - legendBounds.Width) / 2.0;
        }

        /// <summary>
        /// Index 0 holds the radiation period and index 1 the temperature period. Both default to
        /// the measurement periods from the calculation settings.
        /// </summary>
        private static string[] FetchCurrentlyUsedTimeperiods(DLLResult result)
        {
            // if choosen calculation settings can differ if the choosen sources doesn't offer data for the period -> Radiation Meteonorm (1960-1990), Temperature (1991-2010)
            string[] timePeriods = new string[2];
            timePeriods[0] = result.CalculationSettings.MeasurementPeriodGlobalRadiation;
            timePeriods[1] = result.CalculationSettings.MeasurementPeriodTemperature;

            // show the correct time period, if imported data used for Gh or T
            if (result.CalculationSettings.DataSource == DataSource.ImportedData)
            {
                if (result.GlobalRadiationDataSource == DataSource.ImportedData)
                {
                    timePeriods[0] = result.GlobalRadiationImportedDataTimeperiodLocalized;
                }

                if (result.TemperatureDataSource == DataSource.ImportedData)
                {
                    timePeriods[1] = result.TemperatureImportedDataTimeperiodLocalized;
                }
            }

            return timePeriods;
        }
    }
}
