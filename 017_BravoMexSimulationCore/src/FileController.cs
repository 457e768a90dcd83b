using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;
using System.IO;
using System.Data;


namespace BravoMex.Simulation.Core
{
    /// <summary>
    /// Class for file input and output
    /// </summary>
    public class FileController
    {
        /// <summary>
        /// Creates a comma separeted csv-File
        /// </summary>
        /// <param name="results"></param>
        /// <param name="header"></param>
        public static string WriteCSV(List<List<string>> results, int header)
        {
            //create datatable
            DataTable dt = new DataTable();
            //create column header
            foreach (List<string> key in results)
            {
                // Each inner list is one column, and the entry at index header becomes its name.
                // DataTable rejects duplicate or repeated column names.
                dt.Columns.Add(key[header], typeof(string));
            }
            //create rows
            for (int i = 0; i < results[0].Count; i++)
            {
                object[] nr = new object[dt.Columns.Count];
                int j = 0;
                foreach (List<string> key in results)
                {
                    nr[j] = Convert.ToString(key[i], CultureInfo.CurrentCulture);
                    j++;
                }
                dt.Rows.Add(nr);
            }

            //delimiter
            string delimiter = CultureInfo.CurrentCulture.TextInfo.ListSeparator;


            // empty string builder
            StringBuilder empty = new StringBuilder();
            foreach (DataRow dr in dt.Rows)
            {
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    // Add the Field Value
                    empty.Append(dr[i] + delimiter);
                    // Remove the Last comma
                }
                // Removing one character assumes a single-character separator, and that the row
                // has at least one column.
                empty.Remove(empty.Length - 1, 1);
                // Append New Line        
                empty.AppendLine();
            }
            return (empty.ToString());
        }



        /// <summary>
        /// Creates a comma seperated csv-File for plotting in highChart
        /// </summary>
        /// <param name="results"></param>
        /// <param name="header"></param>
        public static string WriteCSVForHC(List<List<string>> results, int header)
        {
            //remove "SimulationTime", [1] only for highcharts, time series in row 2
            foreach (List<string> key in results)
            {
                key.RemoveAt(1);
            }
            //create datatable
            DataTable dt = new DataTable();
            //create column header
            foreach (List<string> key in results)
            {
                dt.Columns.Add(key[header], typeof(string));
            }
            //create rows
            for (int i = 0; i < results[0].Count; i++)
            {
                object[] nr = new object[dt.Columns.Count];
                int j = 0;
                foreach (List<string> key in results)
                {
                    nr[j] = Convert.ToString(key[i], CultureInfo.CurrentCulture);
                    j++;
                }
                dt.Rows.Add(nr);
            }

            //delimiter
            string delimiter = CultureInfo.CurrentCulture.TextInfo.ListSeparator;


            // empty string builder
            StringBuilder empty = new StringBuilder();
            foreach (DataRow dr in dt.Rows)
            {
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    // Add the Field Value
                    empty.Append(dr[i] + delimiter);
                    // Remove the Last comma
                }
                empty.Remove(empty.Length - 1, 1);
                // Append New Line        
                empty.AppendLine();
            }
            return (empty.ToString());
        }

        /// <summary>
        /// Creates a .dat-File with space as delimiter for plotting with GNUPlot
        /// </summary>
        /// <param name="results"></param>
        /// <param name="header"></param>
        public static string WriteDAT(List<List<string>> results, int header)
        {
            //create datatable
            DataTable dt = new DataTable();
            //create column header
            foreach (List<string> key in results)
            {
                dt.Columns.Add(key[header], typeof(string));
            }
            //create rows
            for (int i = 0; i < results[0].Count; i++)
            {
                object[] nr = new object[dt.Columns.Count];
                int j = 0;
                foreach (List<string> key in results)
                {
                    nr[j] = Convert.ToString(key[i], CultureInfo.InvariantCulture);
                    j++;
                }
                dt.Rows.Add(nr);
            }

            //delimiter
            string delimiter = " ";


            //comment
            string comment = "# ";


            // empty string builder
            StringBuilder empty = new StringBuilder();
            int buildLine = 0;
            foreach (DataRow dr in dt.Rows)
            {
                // The first two rows are written as comment lines for plotting.
                if (buildLine < 2)
                {
                    empty.Append(comment);
                }
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    // Empty cells become NaN, so column positions stay aligned in space-separated
                    // data.
                    object value = (dr[i].Equals(string.Empty) || dr[i].Equals(null)) ? "NaN" : dr[i];
                    // Add the Field Value
                    empty.Append(value + delimiter);
                    // Remove the Last comma
                }
                empty.Remove(empty.Length - 1, 1);
                // Append New Line        
                empty.AppendLine();
                buildLine++;
            }


            return (empty.ToString());
        }

        /// <summary>
        /// Creates an HighCharts.js file based on an HighCharts.js template and a csv-File
        /// </summary>
        /// <param name="results"></param>
        /// <param name="file"></param>
        public static void WriteHighcharts(List<List<string>> results, string file)
        {
            //reads template for HighCharts.js
            string htmlTemplate = File.ReadAllText(@"DataInfo\HighChartsTemplate.html");
            //reads csv-file content
            string csvData = File.ReadAllText(file);
            //replaces csv-file content with csv-file content on TEMPLANTENAME
            htmlTemplate = htmlTemplate.Replace("TEMPLATENAME", csvData);
            //Write new HighCharts.js file
            File.WriteAllText("HighCharts.html", htmlTemplate);
        }

        /// <summary>
        /// Creates a GNUPlot file based on a GNUPlot template and a dat-File
        /// </summary>
        /// <param name="results"></param>
        /// <param name="file"></param>
        public static void WriteGP(List<List<string>> results, string file)
        {
            // The first and last lists are excluded from the series count.
            int i = results.Count - 2;
            string xAchse = "";
            string yAchse = "";
            string unit = "";
            string gnuPlotTemplate = File.ReadAllText("DataInfo\\GNUPlotTemplate.gnuplot");
            gnuPlotTemplate = gnuPlotTemplate.Replace("TEMPLATESIMULATIONINFO", "Simulation tool SPICE GNU <br> <br>");
            gnuPlotTemplate = gnuPlotTemplate.Replace("INDEXANZAHL", i.ToString());
            // Series are built from lists 1 to Count - 2. List k is plotted as column k + 1.
            for (int loop = 1; loop < (results.Count - 1); loop++)
            {
                xAchse = results[loop][0];
                yAchse = results[loop][1];                
                // The final iteration also adds one more series, using column loop + 2, and leaves
                // out the trailing comma.
                if(loop < (results.Count - 2))
                {
                unit = unit + "\"" + yAchse + "\" every ::1::1::" + @file + "\" using 2:" + (loop+1).ToString() + " title \"" + xAchse + "\"," ;
                }
                else
                {
                unit = unit + "\"" + yAchse + "\" every ::1::1::" + @file + "\" using 2:" + (loop+1).ToString() + " title \"" + xAchse + "\",\"" + yAchse + "\" every ::1::" + @file + "\" using 2:" + (loop+2).ToString() + " title \"" + xAchse + "\"";
                }
            }
            gnuPlotTemplate = gnuPlotTemplate.Replace("IFELSESTATEMENT", unit);
            File.WriteAllText("GNUPlot.gnuplot", gnuPlotTemplate);
        }
    }
}
