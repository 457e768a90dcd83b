/*
 * Writes one year of hourly values from the shared ClimateModel.globaldefinitions arrays to a text
 * file in a fixed-column TRY layout, with a German-language header. TRY2Output opens the file and
 * builds station, position and altitude strings from shared globals. It picks a region header
 * line, region number and station number from SKuerzel, then prints the descriptive header, the
 * column legend and the column heading. After that it loops over months, days and hours and writes
 * one data line per hour, storing each day's row index in the shared dofy field as it goes. Any
 * exception closes the file and is rethrown carrying only its message text.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.CompilerServices;
using static ClimateModel.globaldefinitions;
using ClimateModel;

namespace mn7_output
{
    internal static partial class OutPut3
    {
        /// <summary>
        /// Writes the whole file in one pass: header, legend, then 24 lines for each day of the
        /// twelve months. The caller's flag shf picks which of two global arrays supplies the
        /// minuend of the B column. All other inputs are read from globaldefinitions, so those
        /// globals must already be filled for the year before this is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static void TRY2Output(string HourSaveName, bool shf, string sname)
        {
            // Starts at 0 so the catch block has a defined handle to pass to FileClose even when
            // FreeFile or the checked cast fails before assignment.
            short fh = 0;
            try
            {
                // FreeFile returns the next unused Visual Basic file number. The checked cast
                // throws OverflowException if that number ever exceeds the short range, and the
                // catch below handles it.
                fh = checked((short)FileSystem.FreeFile());

                // OpenMode.Output creates the file or truncates an existing one, so every call
                // rewrites HourSaveName from the start.
                FileSystem.FileOpen(fh, HourSaveName, OpenMode.Output);


                string lsname;
                string daten;
                // Strings.Right returns the whole string when sname is shorter than twelve
                // characters, so the test below then looks at sname's own first character.
                daten = Strings.Right(sname, 12);

                // Binary comparison (false). When the character twelve places from the end is a
                // space, the name is treated as carrying a three-character tail, which is cut off.
                // Otherwise the whole name is kept.
                if (Operators.CompareString(Strings.Left(daten, 1), " ", false) == 0)
                {
                    daten = Strings.Right(daten, 2);
                    // Drops the last three characters. If sname is shorter than three characters
                    // and starts with a space, the negative length makes Strings.Left throw
                    // ArgumentException, which the catch turns into a plain Exception.
                    lsname = Strings.Left(sname, checked(Strings.Len(sname) - 3));
                }
                else
                {
                    lsname = sname;
                    daten = "";
                }

                // Caps the station name at 20 characters. That keeps "Station: " plus the name
                // short of the tab stop used for the station-number field.
                if (Strings.Len(lsname) > 20)
                    lsname = Strings.Left(lsname, 20);

                string ns;
                {
                    // Whole degrees of the absolute latitude. The fractional part times 60 gives
                    // minutes, so 52.5 yields 52 degrees and 30 minutes.
                    float int1 = (float)Math.Floor(Math.Abs((double)ClimateModel.globaldefinitions.latitude));
                    string L_ = mn7_output.mn_output_calc.KoTrm((Math.Abs(ClimateModel.globaldefinitions.latitude) - int1) * 60f, (short)0);
                    string sint = mn7_output.mn_output_calc.KoTrm(int1, (short)0);
                    // Pads degrees on the left with a space and minutes with a leading zero. If
                    // KoTrm returns "7" and "6", the result is " 7°06".
                    if (Strings.Len(sint) < 2)
                        sint = " " + sint;
                    if (Strings.Len(L_) < 2)
                        L_ = "0" + L_;

                    ns = sint + "°" + L_;
                    // Only a strictly positive latitude is labelled 'N'; zero and negative
                    // latitudes get 'S'.
                    if (ClimateModel.globaldefinitions.latitude > 0f)
                        ns += "'N";
                    else
                        ns += "'S";
                }

                string ew;
                {
                    // Same degree and minute split as for latitude, applied to the absolute
                    // longitude.
                    float dint1 = (float)Math.Floor(Math.Abs((double)ClimateModel.globaldefinitions.longitude));
                    string dL_ = mn7_output.mn_output_calc.KoTrm((Math.Abs(ClimateModel.globaldefinitions.longitude) - dint1) * 60f, (short)0);
                    string dsint = mn7_output.mn_output_calc.KoTrm(dint1, (short)0);
                    // A one-digit degree text such as "8" becomes " 8", and a two-digit text such
                    // as "12" becomes " 12".
                    if (Strings.Len(dsint) < 3)
                        dsint = " " + dsint;
                    if (Strings.Len(dsint) < 2)
                        dsint = " " + dsint;
                    if (Strings.Len(dL_) < 2)
                        dL_ = "0" + dL_;

                    ew = dsint + "°" + dL_;
                    // Only a strictly positive longitude is labelled 'O'; zero and negative
                    // longitudes get 'W'.
                    if (ClimateModel.globaldefinitions.longitude > 0f)
                        ew += "'O";
                    else
                        ew += "'W";
                }

                string altd;
                {
                    // Formats the altitude with no decimals after one leading space. The extra
                    // spaces added below 1000, 100 and 10 right-align values from 0 to 9999 in
                    // five characters, so 45 becomes "   45" and 1234 becomes " 1234".
                    altd = " " + Strings.Format(ClimateModel.globaldefinitions.altitude, "0") + " Meter über NN";
                    if ((double)ClimateModel.globaldefinitions.altitude < 1000.0)
                        altd = " " + altd;
                    if ((double)ClimateModel.globaldefinitions.altitude < 100.0)
                        altd = " " + altd;
                    if ((double)ClimateModel.globaldefinitions.altitude < 10.0)
                        altd = " " + altd;
                }

                // Region number written into the first column of every data line. It stays 0 when
                // SKuerzel matches none of the switch cases.
                short ikg;
                ikg = 0;

                string s;
                // STyp 3, 8 or 10 takes SIndex as the station number, 1 takes SKuerzel, and any
                // other type leaves it empty. The non-short-circuit | evaluates all three
                // comparisons. The switch below may still overwrite s.
                if ((short)ClimateModel.globaldefinitions.STyp == 3 | (short)ClimateModel.globaldefinitions.STyp == 8 | (short)ClimateModel.globaldefinitions.STyp == 10)
                    s = ClimateModel.globaldefinitions.SIndex.ToString();
                else if ((short)ClimateModel.globaldefinitions.STyp == 1)
                    s = ClimateModel.globaldefinitions.SKuerzel;
                else
                    s = "";

                string wfname;

                string SKuerzelVal = ClimateModel.globaldefinitions.SKuerzel;
                // Each of the fifteen regions has three keys: a base code followed by "N", "Ns" or
                // "Nw". All three keys of a region give the same header line and region number. s
                // becomes the key without its letter suffix, so "101290Ns" yields region 1 and s =
                // "101290".
                switch (SKuerzelVal)
                {
                    case "101290N":
                        {
                            wfname = "TRY01   Nordseeküste                                                       (Klimaregion  1)";
                            ikg = 1;
                            s = "101290";
                            break;
                        }
                    case "101290Ns":
                        {
                            wfname = "TRY01   Nordseeküste                                                       (Klimaregion  1)";
                            ikg = 1;
                            s = "101290";
                            break;
                        }
                    case "101290Nw":
                        {
                            wfname = "TRY01   Nordseeküste                                                       (Klimaregion  1)";
                            ikg = 1;
                            s = "101290";
                            break;
                        }
                    case "101700N":
                        {
                            wfname = "TRY02   Ostseeküste                                                        (Klimaregion  2)";
                            ikg = 2;
                            s = "101700";
                            break;
                        }
                    case "101700Ns":
                        {
                            wfname = "TRY02   Ostseeküste                                                        (Klimaregion  2)";
                            ikg = 2;
                            s = "101700";
                            break;
                        }
                    case "101700Nw":
                        {
                            wfname = "TRY02   Ostseeküste                                                        (Klimaregion  2)";
                            ikg = 2;
                            s = "101700";
                            break;
                        }
                    case "101470N":
                        {
                            wfname = "TRY03   Nordwestdeutsches Tiefland                                         (Klimaregion  3)";
                            ikg = 3;
                            s = "101470";
                            break;
                        }
                    case "101470Ns":
                        {
                            wfname = "TRY03   Nordwestdeutsches Tiefland                                         (Klimaregion  3)";
                            ikg = 3;
                            s = "101470";
                            break;
                        }
                    case "101470Nw":
                        {
                            wfname = "TRY03   Nordwestdeutsches Tiefland                                         (Klimaregion  3)";
                            ikg = 3;
                            s = "101470";
                            break;
                        }
                    case "103790N":
                        {
                            wfname = "TRY04   Nordostdeutsches Tiefland                                          (Klimaregion  4)";
                            ikg = 4;
                            s = "103790";
                            break;
                        }
                    case "103790Ns":
                        {
                            wfname = "TRY04   Nordostdeutsches Tiefland                                          (Klimaregion  4)";
                            ikg = 4;
                            s = "103790";
                            break;
                        }
                    case "103790Nw":
                        {
                            wfname = "TRY04   Nordostdeutsches Tiefland                                          (Klimaregion  4)";
                            ikg = 4;
                            s = "103790";
                            break;
                        }
                    case "104100N":
                        {
                            wfname = "TRY05   Niederrheinisch-westfälische Bucht und Emsland                     (Klimaregion  5)";
                            ikg = 5;
                            s = "104100";
                            break;
                        }
                    case "104100Ns":
                        {
                            wfname = "TRY05   Niederrheinisch-westfälische Bucht und Emsland                     (Klimaregion  5)";
                            ikg = 5;
                            s = "104100";
                            break;
                        }
                    case "104100Nw":
                        {
                            wfname = "TRY05   Niederrheinisch-westfälische Bucht und Emsland                     (Klimaregion  5)";
                            ikg = 5;
                            s = "104100";
                            break;
                        }
                    case "105260N":
                        {
                            wfname = "TRY06   Nördliche und westliche Mittelgebirge, Randgebiete                 (Klimaregion  6)";
                            ikg = 6;
                            s = "105260";
                            break;
                        }
                    case "105260Ns":
                        {
                            wfname = "TRY06   Nördliche und westliche Mittelgebirge, Randgebiete                 (Klimaregion  6)";
                            ikg = 6;
                            s = "105260";
                            break;
                        }
                    case "105260Nw":
                        {
                            wfname = "TRY06   Nördliche und westliche Mittelgebirge, Randgebiete                 (Klimaregion  6)";
                            ikg = 6;
                            s = "105260";
                            break;
                        }
                    case "104380N":
                        {
                            wfname = "TRY07   Nördliche und westliche Mittelgebirge, zentrale Bereiche           (Klimaregion  7)";
                            ikg = 7;
                            s = "104380";
                            break;
                        }
                    case "104380Ns":
                        {
                            wfname = "TRY07   Nördliche und westliche Mittelgebirge, zentrale Bereiche           (Klimaregion  7)";
                            ikg = 7;
                            s = "104380";
                            break;
                        }
                    case "104380Nw":
                        {
                            wfname = "TRY07   Nördliche und westliche Mittelgebirge, zentrale Bereiche           (Klimaregion  7)";
                            ikg = 7;
                            s = "104380";
                            break;
                        }
                    case "104520N":
                        {
                            wfname = "TRY08   Oberharz und Schwarzwald (mittlere Lagen)                          (Klimaregion  8)";
                            ikg = 8;
                            s = "104520";
                            break;
                        }
                    case "104520Ns":
                        {
                            wfname = "TRY08   Oberharz und Schwarzwald (mittlere Lagen)                          (Klimaregion  8)";
                            ikg = 8;
                            s = "104520";
                            break;
                        }
                    case "104520Nw":
                        {
                            wfname = "TRY08   Oberharz und Schwarzwald (mittlere Lagen)                          (Klimaregion  8)";
                            ikg = 8;
                            s = "104520";
                            break;
                        }
                    case "105770N":
                        {
                            wfname = "TRY09   Thüringer Becken und Sächsisches Hügelland                         (Klimaregion  9)";
                            ikg = 9;
                            s = "105770";
                            break;
                        }
                    case "105770Ns":
                        {
                            wfname = "TRY09   Thüringer Becken und Sächsisches Hügelland                         (Klimaregion  9)";
                            ikg = 9;
                            s = "105770";
                            break;
                        }
                    case "105770Nw":
                        {
                            wfname = "TRY09   Thüringer Becken und Sächsisches Hügelland                         (Klimaregion  9)";
                            ikg = 9;
                            s = "105770";
                            break;
                        }
                    case "106850N":
                        {
                            wfname = "TRY10   Südöstliche Mittelgebirge bis 1000 m                               (Klimaregion 10)";
                            ikg = 10;
                            s = "106850";
                            break;
                        }
                    case "106850Ns":
                        {
                            wfname = "TRY10   Südöstliche Mittelgebirge bis 1000 m                               (Klimaregion 10)";
                            ikg = 10;
                            s = "106850";
                            break;
                        }
                    case "106850Nw":
                        {
                            wfname = "TRY10   Südöstliche Mittelgebirge bis 1000 m                               (Klimaregion 10)";
                            ikg = 10;
                            s = "106850";
                            break;
                        }
                    case "105780N":
                        {
                            wfname = "TRY11   Erzgebirge, Böhmer- und Schwarzwald oberhalb 1000 m                (Klimaregion 11)";
                            ikg = 11;
                            s = "105780";
                            break;
                        }
                    case "105780Ns":
                        {
                            wfname = "TRY11   Erzgebirge, Böhmer- und Schwarzwald oberhalb 1000 m                (Klimaregion 11)";
                            ikg = 11;
                            s = "105780";
                            break;
                        }
                    case "105780Nw":
                        {
                            wfname = "TRY11   Erzgebirge, Böhmer- und Schwarzwald oberhalb 1000 m                (Klimaregion 11)";
                            ikg = 11;
                            s = "105780";
                            break;
                        }
                    case "107290N":
                        {
                            wfname = "TRY12   Oberrheingraben und unteres Neckartal                              (Klimaregion 12)";
                            ikg = 12;
                            s = "107290";
                            break;
                        }
                    case "107290Ns":
                        {
                            wfname = "TRY12   Oberrheingraben und unteres Neckartal                              (Klimaregion 12)";
                            ikg = 12;
                            s = "107290";
                            break;
                        }
                    case "107290Nw":
                        {
                            wfname = "TRY12   Oberrheingraben und unteres Neckartal                              (Klimaregion 12)";
                            ikg = 12;
                            s = "107290";
                            break;
                        }
                    case "108750N":
                        {
                            wfname = "TRY13   Schwäbisch-fränkisches Stufenland und Alpenvorland                 (Klimaregion 13)";
                            ikg = 13;
                            s = "108750";
                            break;
                        }
                    case "108750Ns":
                        {
                            wfname = "TRY13   Schwäbisch-fränkisches Stufenland und Alpenvorland                 (Klimaregion 13)";
                            ikg = 13;
                            s = "108750";
                            break;
                        }
                    case "108750Nw":
                        {
                            wfname = "TRY13   Schwäbisch-fränkisches Stufenland und Alpenvorland                 (Klimaregion 13)";
                            ikg = 13;
                            s = "108750";
                            break;
                        }
                    case "108360N":
                        {
                            wfname = "TRY14   Schwäbische Alb und Baar                                           (Klimaregion 14)";
                            ikg = 14;
                            s = "108360";
                            break;
                        }
                    case "108360Ns":
                        {
                            wfname = "TRY14   Schwäbische Alb und Baar                                           (Klimaregion 14)";
                            ikg = 14;
                            s = "108360";
                            break;
                        }
                    case "108360Nw":
                        {
                            wfname = "TRY14   Schwäbische Alb und Baar                                           (Klimaregion 14)";
                            ikg = 14;
                            s = "108360";
                            break;
                        }
                    case "109630N":
                        {
                            wfname = "TRY15   Alpenrand und -täler                                               (Klimaregion 15)";
                            ikg = 15;
                            s = "109630";
                            break;
                        }
                    case "109630Ns":
                        {
                            wfname = "TRY15   Alpenrand und -täler                                               (Klimaregion 15)";
                            ikg = 15;
                            s = "109630";
                            break;
                        }
                    case "109630Nw":
                        {
                            wfname = "TRY15   Alpenrand und -täler                                               (Klimaregion 15)";
                            ikg = 15;
                            s = "109630";
                            break;
                        }
                    // For an unmatched key, the header line is built from the shortened station
                    // name. ikg stays 0 and s keeps the value chosen from STyp above.
                    default:
                        {
                            wfname = "Try01 " + lsname + " 1900 (DWDTRY-FORMAT V1.2)";
                            break;
                        }
                }

                // The header line is passed inside an object array, which is PrintLine's
                // ParamArray form for a single item.
                FileSystem.PrintLine((int)fh, new object[] { wfname });

                wfname = "Station: " + lsname;
                // TAB(42) moves the print position to column 42 before the station-number text.
                // Because the name is capped at 20 characters, the number starts in the same
                // column for every station.
                FileSystem.PrintLine((int)fh, wfname, FileSystem.TAB(42), "WMO-Nummer: " + s);

                // Assembles the position line from the padded latitude, longitude and altitude
                // strings built above.
                wfname = "Lage: " + ns + " <- B. " + ew + " <- L. " + altd;
                FileSystem.PrintLine((int)fh, wfname);

                // Fixed creation text, not taken from the current run.
                wfname = "Zeitpunkt der Erstellung: November 2010";
                FileSystem.PrintLine((int)fh, wfname);

                // An empty argument array prints just a line break, giving a blank separator line.
                FileSystem.PrintLine((int)fh, new object[0]);

                wfname = "Art des TRY    : mittleres Jahr";
                // Case-sensitive test on the last character of SKuerzel: "s" selects the
                // extreme-summer label and "w" the extreme-winter label. Both checks run, but only
                // one can match, and any other ending keeps the mean-year label.
                if (Operators.CompareString(Strings.Right(ClimateModel.globaldefinitions.SKuerzel, 1), "s", false) == 0)
                    wfname = "Art des TRY    : extremer Sommer";
                if (Operators.CompareString(Strings.Right(ClimateModel.globaldefinitions.SKuerzel, 1), "w", false) == 0)
                    wfname = "Art des TRY    : extremer Winter";

                FileSystem.PrintLine((int)fh, wfname);

                // For STyp 1 the reference period text comes from MeasurementPeriodTemperature.
                // Otherwise Period_Adaption 0 selects the first fixed span and any other value
                // selects the second.
                if ((short)ClimateModel.globaldefinitions.STyp == 1)
                {
                    wfname = "Bezugszeitraum: " + ClimateModel.globaldefinitions.MeasurementPeriodTemperature;
                }
                else if (ClimateModel.globaldefinitions.Period_Adaption == 0)
                {
                    wfname = "Bezugszeitraum : 1961-1990";
                }
                else
                {
                    wfname = "Bezugszeitraum : 1996-2015";
                }

                FileSystem.PrintLine((int)fh, wfname);

                // The city-effect and altitude-correction entries are written as dashes, whatever
                // the input.
                wfname = "Stadteffekt    : -----";
                FileSystem.PrintLine((int)fh, wfname);

                wfname = "Höhenkorrektur : -----";
                FileSystem.PrintLine((int)fh, wfname);

                FileSystem.PrintLine((int)fh, new object[0]);

                // Repeats the period rule from the reference-period line, so the data-basis line
                // always names the same span.
                if ((short)ClimateModel.globaldefinitions.STyp == 1)
                {
                    wfname = "Datenbasis : Beobachtungsdaten Zeitraum " + ClimateModel.globaldefinitions.MeasurementPeriodTemperature;
                }
                else if (ClimateModel.globaldefinitions.Period_Adaption == 0)
                {
                    wfname = "Datenbasis : Beobachtungsdaten Zeitraum 1961-1990";
                }
                else
                {
                    wfname = "Datenbasis : Beobachtungsdaten Zeitraum 1996-2015";
                }

                FileSystem.PrintLine((int)fh, wfname);

                FileSystem.PrintLine((int)fh, new object[0]);

                // States the data-line layout in Fortran edit-descriptor notation. Keep it
                // consistent with the field sequence assembled for each hour below.
                wfname = "Format: (i2,2x,i4,2x,i2,2x,i2,2x,i2,2x,i1,2x,i3,2x,f6.1,2x,f6.1,2x,f7.1,2x,f6.1,2x,i3,2x,i2,2x,i4,2x,i4,1x,i1,2x,i4,2x,i5,2x,i1)";
                FileSystem.PrintLine((int)fh, wfname);

                FileSystem.PrintLine((int)fh, new object[0]);

                // The legend that follows lists one entry per column, in the same order as the
                // fields of each data line.
                wfname = "Reihenfolge der Parameter:";
                FileSystem.PrintLine((int)fh, wfname);

                wfname = "RG TRY-Region                                                           {1..15}";
                FileSystem.PrintLine((int)fh, wfname);

                wfname = "IS Standortinformation                                                  {1,2}";
                FileSystem.PrintLine((int)fh, wfname);

                wfname = "MM Monat                                                                {1..12}";
                FileSystem.PrintLine((int)fh, wfname);

                wfname = "DD Tag                                                                  {1..28,30,31}";
                FileSystem.PrintLine((int)fh, wfname);

                wfname = "HH Stunde (MEZ)                                                         {1..24}";
                FileSystem.PrintLine((int)fh, wfname);

                wfname = "N  Bedeckungsgrad                                              [Achtel] {0..8;9}";
                FileSystem.PrintLine((int)fh, wfname);

                wfname = "WR Windrichtung in 10 m Höhe über Grund                        [°]      {0;10..360;999}";
                FileSystem.PrintLine((int)fh, wfname);

                wfname = "WG Windgeschwindigkeit in 10 m Höhe über Grund                 [m/s]";
                FileSystem.PrintLine((int)fh, wfname);

                wfname = "t  Lufttemperatur in 2m Höhe über Grund                        [°C]";
                FileSystem.PrintLine((int)fh, wfname);

                wfname = "p  Luftdruck in Stationshöhe                                   [hPa]";
                FileSystem.PrintLine((int)fh, wfname);

                wfname = "x  Wasserdampfgehalt, Mischungsverhältnis                      [g/kg]";
                FileSystem.PrintLine((int)fh, wfname);

                wfname = "RF Relative Feuchte in 2 m Höhe über Grund                     [%]      {1..100}";
                FileSystem.PrintLine((int)fh, wfname);

                wfname = "W  Wetterereignis der aktuellen Stunde                                  {0..99}";
                FileSystem.PrintLine((int)fh, wfname);

                wfname = "B  Direkte Sonnenbestrahlungsstärke (horiz. Ebene)             [W/m²]   abwärts gerichtet: positiv";
                FileSystem.PrintLine((int)fh, wfname);

                wfname = "D  Difuse Sonnenbetrahlungsstärke (horiz. Ebene)               [W/m²]   abwärts gerichtet: positiv";
                FileSystem.PrintLine((int)fh, wfname);

                // IK describes the B and D columns. Every data line writes the fixed value 2 here.
                wfname = "IK Information, ob B und oder D Messwert/Rechenwert                     {1;2;3;4;9}";
                FileSystem.PrintLine((int)fh, wfname);

                wfname = "A  Bestrahlungsstärke d. atm. Wärmestrahlung (horiz. Ebene)    [W/m²]   abwärts gerichtet: positiv";
                FileSystem.PrintLine((int)fh, wfname);

                wfname = "E  Bestrahlungsstärke d. terr. Wärmestrahlung                  [W/m²]   aufwärts gerichtet: negativ";
                FileSystem.PrintLine((int)fh, wfname);

                // IL describes the longwave columns. Every data line writes the fixed value 9
                // here.
                wfname = "IL Qualitätsbit für die langwelligen Strahlungsgrößen                   {1;2;3;4;5;6;7;8;9}";
                FileSystem.PrintLine((int)fh, wfname);

                FileSystem.PrintLine((int)fh, new object[0]);

                // Column heading row. The "***" line after it separates the header from the hourly
                // data.
                wfname = "RG    IS  MM  DD  HH  N   WR      WG       t       p        x   RF   W     B     D IK    A      E IL";
                FileSystem.PrintLine((int)fh, wfname);

                wfname = "***";
                FileSystem.PrintLine((int)fh, wfname);

                float porganzint;
                short m;
                // m is the 0-based month. The tnr and sy lookups and the printed month use m + 1,
                // so the file shows months 1 to 12.
                for (m = 0; m <= 11; m = checked((short)unchecked(m + 1)))
                {
                    // DaysPM receives the month boxed as object. Its count minus one is the last
                    // day index, so a 31-day month runs day 0 to 30 and prints days 1 to 31.
                    int loopStop = checked(mn7_output.mn_output_calc.DaysPM((object)m) - 1);
                    for (int day = 0; day <= loopStop; day = checked(day + 1))
                    {
                        // The row index is tnr at the month and the sy entry for that month, plus
                        // the day offset. It is stored in the shared dofy field, so every array
                        // read below uses the same row, and dofy keeps the last day's value after
                        // return. The checked short cast throws OverflowException if the sum
                        // leaves the short range.
                        ClimateModel.globaldefinitions.dofy = checked((short)(day + ClimateModel.globaldefinitions.tnr[m + 1, (int)ClimateModel.globaldefinitions.sy[m + 1]]));

                        int hour;
                        for (hour = 0; hour <= 23; hour = checked(hour + 1))
                        {
                            // shf chooses Gkh or Gh as the minuend, and dh is subtracted in both
                            // branches. Formatting with "0" rounds to whole-number text, which
                            // ToSingle parses back. For example, 123.6 minus 40.2 gives "83" and
                            // then 83.
                            if (shf)
                            {
                                porganzint = Conversions.ToSingle(Strings.Format(ClimateModel.globaldefinitions.Gkh[(int)ClimateModel.globaldefinitions.dofy, hour] - ClimateModel.globaldefinitions.dh[(int)ClimateModel.globaldefinitions.dofy, hour], "0"));
                            }
                            else
                            {
                                porganzint = Conversions.ToSingle(Strings.Format(ClimateModel.globaldefinitions.Gh[(int)ClimateModel.globaldefinitions.dofy, hour] - ClimateModel.globaldefinitions.dh[(int)ClimateModel.globaldefinitions.dofy, hour], "0"));
                            }

                            // Builds the line in the heading's column order. It writes ikg, a
                            // fixed "1", then 1-based month, day and hour, then the seven arrays
                            // for N through RF. The "    " literal leaves W blank. porganzint and
                            // dh fill B and D, "  2" fills IK, and ird fills A. iru is negated so
                            // E carries the sign the legend prescribes, and "  9" fills IL.
                            string pm = MathHelpers.LnTrm(Strings.Format(ikg, "0"), 2) + MathHelpers.LnTrm("1", 6) + MathHelpers.LnTrm(Strings.Format(m + 1, "0"), 4) + MathHelpers.LnTrm(Strings.Format(day + 1, "0"), 4) + MathHelpers.LnTrm(Strings.Format(hour + 1, "0"), 4) + MathHelpers.LnTrm(Strings.Format(ClimateModel.globaldefinitions.bew[(int)ClimateModel.globaldefinitions.dofy, hour], "0"), 3) + MathHelpers.LnTrm(Strings.Format(ClimateModel.globaldefinitions.dd[(int)ClimateModel.globaldefinitions.dofy, hour], "0"), 5) + MathHelpers.LnTrm(mn7_output.mn_output_calc.KoTrm(ClimateModel.globaldefinitions.ff[(int)ClimateModel.globaldefinitions.dofy, hour], (short)1), 8) + MathHelpers.LnTrm(mn7_output.mn_output_calc.KoTrm(ClimateModel.globaldefinitions.ta[(int)ClimateModel.globaldefinitions.dofy, hour], (short)1), 8) + MathHelpers.LnTrm(mn7_output.mn_output_calc.KoTrm(ClimateModel.globaldefinitions.prs[(int)ClimateModel.globaldefinitions.dofy, hour], (short)1), 8) + MathHelpers.LnTrm(mn7_output.mn_output_calc.KoTrm(ClimateModel.globaldefinitions.mx[(int)ClimateModel.globaldefinitions.dofy, hour], (short)1), 9) + MathHelpers.LnTrm(Strings.Format(ClimateModel.globaldefinitions.rh[(int)ClimateModel.globaldefinitions.dofy, hour], "0"), 5) + "    " + MathHelpers.LnTrm(Conversions.ToString(porganzint), 6) + MathHelpers.LnTrm(Strings.Format(ClimateModel.globaldefinitions.dh[(int)ClimateModel.globaldefinitions.dofy, hour], "0"), 6) + "  2" + MathHelpers.LnTrm(Strings.Format(ClimateModel.globaldefinitions.ird[(int)ClimateModel.globaldefinitions.dofy, hour], "0"), 5) + MathHelpers.LnTrm(Strings.Format(-ClimateModel.globaldefinitions.iru[(int)ClimateModel.globaldefinitions.dofy, hour], "0"), 7) + "  9";

                            FileSystem.PrintLine((int)fh, pm);
                        }
                    }
                }

                // Closes the file on the normal path. The catch block closes it when any step
                // above throws.
                FileSystem.FileClose(new int[] { fh });
            }
            catch (Exception ex2)
            {
                // Records the exception for the Visual Basic Err object before the handle is
                // released.
                ProjectData.SetProjectError(ex2);
                Exception ex = ex2;
                string ShowString = ex.Message;
                FileSystem.FileClose(new int[] { fh });
                // Callers receive a plain Exception with only the message. The original exception
                // type and stack trace are not carried along.
                throw new Exception(ShowString);
            }
        }
    }
}
