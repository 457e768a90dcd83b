/*
 * Wraps one row of a Keymark CSV file, whose columns are model ID, parameter name, value,
 * temperature code and climate code. The constructor maps the parameter name through a lookup
 * table to a KeymarkParameter and turns the two numeric codes into temperature and climate
 * categories. The value is kept as text, which the ValueAs properties parse on each access.
 * KeymarkCsvRowList holds the rows of one model and finds a row by parameter alone or by
 * parameter, temperature and climate. FindRowOrDefault supplies a new zero-valued row when nothing
 * matches.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using static QuareTix.GeoTSol.Database.Wartung.KeymarkHeatpump;

namespace QuareTix.GeoTSol.Database.Wartung
{
    class KeymarkCsvRow
    {
        /// <summary>
        /// Trimmed cell text with line breaks turned into spaces. ValueAsInt and ValueAsDouble
        /// parse it on every access and throw on non-numeric text; the double uses invariant
        /// culture, so 3.5 reads the same on any system locale.
        /// </summary>
        private readonly string _value;

        // columns
        const int COL_MODEL_ID = 0;
        /// <summary>
        /// Column positions of a row; the constructor reads positions 0 to 4 by literal index
        /// rather than through these constants.
        /// </summary>
        const int COL_PARAMETER_NAME = 1;
        const int COL_VALUE = 2;
        const int COL_TEMPERATURE = 3;
        const int COL_CLIMATE = 4;

        /// <summary>
        /// Zeilennummer in CSV Datei, zur besseren Fehlersuche
        /// </summary>
        public int RowNumber { get; private set; }

        /// <summary>
        /// Modell - ID
        /// </summary>
        public string ModelId { get; private set; }

        /// <summary>
        /// Parameter
        /// </summary>
        public KeymarkParameter Parameter { get; private set; }

        /// <summary>
        /// Temperatur - Kategorie
        /// </summary>
        public FbTemperaturKategorie Temperature { get; private set; }

        /// <summary>
        /// Klima - Kategorie
        /// </summary>
        public FbKlimaKategorie Climate { get; private set; }

        /// <summary>
        /// Wert
        /// </summary>
        public string ValueAsString { get { return _value; } }

        /// <summary>
        /// Wert
        /// </summary>
        public int ValueAsInt { get { return int.Parse(_value); } }

        /// <summary>
        /// Wert
        /// </summary>
        public double ValueAsDouble { get { return double.Parse(_value, CultureInfo.InvariantCulture); } }
        
        /// <summary>
        /// Keys are lower-case because the constructor lower-cases the name before lookup, and
        /// names not listed become Unknown. Both en14825_044 and en14825_006 map to
        /// EN14825_P_TH_M15, and both en14825_045 and en14825_007 map to EN14825_COP_M15, so either
        /// code in a file gives the same parameter. The table is built anew for each row instance.
        /// </summary>
        private readonly Dictionary<string, KeymarkParameter> _parameters = new Dictionary<string, KeymarkParameter> {
            {"title", KeymarkParameter.Title},
            {"heatsource", KeymarkParameter.HeatSource},
            {"application", KeymarkParameter.Application},
            {"powersupply", KeymarkParameter.PowerSupply},
            {"ves_type", KeymarkParameter.VES_Type},
            {"ves_refrigerant", KeymarkParameter.VES_Refrigerant},
            {"ves_refrigerant_mass", KeymarkParameter.VES_RefrigerantMass},
            {"en14511_2_001", KeymarkParameter.EN14511_HeatingOutput},
            {"en14511_2_002", KeymarkParameter.EN14511_ElInput},
            {"en14511_2_003", KeymarkParameter.EN14511_COP},
            {"en14825_002", KeymarkParameter.EN14825_P_rated},
            {"en14825_004", KeymarkParameter.EN14825_T_biv},
            {"en14825_005", KeymarkParameter.EN14825_TOL},
            {"en14825_044", KeymarkParameter.EN14825_P_TH_M15},
            {"en14825_006", KeymarkParameter.EN14825_P_TH_M15},
            {"en14825_045", KeymarkParameter.EN14825_COP_M15},
            {"en14825_007", KeymarkParameter.EN14825_COP_M15},
            {"en14825_008", KeymarkParameter.EN14825_P_TH_M7},
            {"en14825_009", KeymarkParameter.EN14825_COP_M7},
            {"en14825_010", KeymarkParameter.EN14825_P_TH_2},
            {"en14825_011", KeymarkParameter.EN14825_COP_2},
            {"en14825_012", KeymarkParameter.EN14825_P_TH_7},
            {"en14825_013", KeymarkParameter.EN14825_COP_7},
            {"en14825_014", KeymarkParameter.EN14825_P_TH_12},
            {"en14825_015", KeymarkParameter.EN14825_COP_12},
            {"en14825_016", KeymarkParameter.EN14825_P_TH_BIV},
            {"en14825_017", KeymarkParameter.EN14825_COP_BIV},
            {"en14825_018", KeymarkParameter.EN14825_P_TH_TOL},
            {"en14825_019", KeymarkParameter.EN14825_COP_TOL},
            {"en14825_021", KeymarkParameter.EN14825_CDH},
            {"en14825_022", KeymarkParameter.EN14825_WTOL}
        };

        /// <summary>
        /// Expects at least five cells; fewer make the indexing throw IndexOutOfRangeException.
        /// </summary>
        public KeymarkCsvRow(string[] values, int rowNumber)
        {
            RowNumber = rowNumber;

            // MODEL ID
            ModelId = values[0];

            // Parameter
            var parameter = values[1].ToLower();
            // The name cell is not trimmed, so a name with surrounding spaces misses the table and
            // becomes Unknown.
            if (_parameters.TryGetValue(parameter, out KeymarkParameter uidValue))
            {
                Parameter = uidValue;
            }
            else
            {
                Parameter = KeymarkParameter.Unknown;
            }

            // Wert
            _value = values[2].Trim().Replace("\n", " ");

            // Temperaturkategorie
            var temperatur = ReadInt(values[3]);
            // Code 4 gives Low_35 and code 5 gives Medium_55. Any other number, an empty cell or
            // non-integer text (read as 0) gives Undefined.
            Temperature = temperatur == 4 ? FbTemperaturKategorie.Low_35
                        : temperatur == 5 ? FbTemperaturKategorie.Medium_55
                        : FbTemperaturKategorie.Undefined;

            // Klima
            var klima = ReadInt(values[4]);
            // Code 1 is Warm, 2 is Cold and 3 is Average. Anything else, including text ReadInt
            // reads as 0, is Undefined.
            Climate = klima == 1 ? FbKlimaKategorie.Warm
                    : klima == 2 ? FbKlimaKategorie.Cold
                    : klima == 3 ? FbKlimaKategorie.Average
                    : FbKlimaKategorie.Undefined;

            RowNumber = rowNumber;
        }


        /// <summary>
        /// Returns 0 for text that int.TryParse rejects, such as an empty cell or 4.0; the category
        /// mapping treats 0 as undefined.
        /// </summary>
        private int ReadInt(string text)
        {
            if (int.TryParse(text, out var n))
            {
                return n;
            }
            return 0;
        }

        /// <summary>
        /// Trims the cell and drops its first and last character, so a cell holding "R32" with
        /// quotes becomes R32. The trimmed text needs at least two characters, or Substring throws.
        /// </summary>
        private string ReadString(string[] values, int col)
        {
            var s = values[col].Trim();
            return s.Substring(1, s.Length - 2);
        }
    }

    class KeymarkCsvRowList : List<KeymarkCsvRow>
    {
        /// <summary>
        /// Copies the given rows. Later Add calls, as made by the collection initializer in
        /// ReadCsvFile, append after them.
        /// </summary>
        public KeymarkCsvRowList(IEnumerable<KeymarkCsvRow> collection)
            : base(collection)
        {
        }

        /// <summary>
        /// Returns the first row with this parameter in list order, or null when there is none.
        /// </summary>
        internal KeymarkCsvRow FindRow(KeymarkParameter parameter)
        {
            return this.FirstOrDefault(z => z.Parameter == parameter);
        }

        internal KeymarkCsvRow FindRow(KeymarkParameter parameter, FbTemperaturKategorie temperature, FbKlimaKategorie climate)
        {
            return this.FirstOrDefault(z => z.Parameter == parameter && z.Temperature == temperature && z.Climate == climate);
        }

        /// <summary>
        /// Without a match, this builds a row from an empty name, value 0 and empty codes. That row
        /// has Parameter Unknown, both categories Undefined, RowNumber 0, and ValueAsInt and
        /// ValueAsDouble return 0.
        /// </summary>
        internal KeymarkCsvRow FindRowOrDefault(KeymarkParameter parameter, FbTemperaturKategorie temperature, FbKlimaKategorie climate)
        {
            if (HasRow(parameter, temperature, climate))
            {
                return this.FirstOrDefault(z => z.Parameter == parameter && z.Temperature == temperature && z.Climate == climate);
            }
            // Default
            return new KeymarkCsvRow(new string[] { string.Empty, string.Empty, "0", string.Empty, string.Empty }, 0);
        }

        internal bool HasRow(KeymarkParameter parameter)
        {
            return this.Any(z => z.Parameter == parameter);
        }

        /// <summary>
        /// Ignores the climate category, so a row at the given temperature with any climate counts.
        /// </summary>
        internal bool HasRow(KeymarkParameter parameter, FbTemperaturKategorie temperature)
        {
            return this.Any(z => z.Parameter == parameter && z.Temperature == temperature);
        }

        internal bool HasRow(KeymarkParameter parameter, FbTemperaturKategorie temperature, FbKlimaKategorie climate)
        {
            return this.Any(z => z.Parameter == parameter && z.Temperature == temperature && z.Climate == climate);
        }
    }
}
