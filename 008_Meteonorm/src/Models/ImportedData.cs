/*
 * Stores up to twelve monthly values per measured parameter. They sit in a dictionary keyed by
 * ImportedDataHeaders, where each entry is a twelve-slot nullable array indexed by month 1 to 12.
 * The data can be built from the import form's MonthlyValuesHolder rows, turned back into twelve
 * holders, or packed into a MonthlyImportedData together with year, starting month and quality
 * levels. Setting a quality percentage also sets the matching coarse quality level.
 */
using DllAccess;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Meteonorm.Models
{
    [Serializable]
    public class ImportedData
    {
        public ImportedData()
        {
        }

        /// <summary>
        /// Each row becomes the next month, starting at 1. A thirteenth row fails inside SetValue
        /// with an index error after the first twelve months are already stored. Afterwards Month
        /// is 1 and Year stays null.
        /// </summary>
        public ImportedData(IEnumerable list)
        {
            int currentMonth = 1;

            // The `as` cast turns both null elements and elements of other types into null, and
            // both reach the throw below.
            foreach (var row in list.Cast<object>().Select(row => row as MonthlyValuesHolder))
            {
                if (row == null)
                {
                    throw new ArgumentException("The enumerable list should only contain MonthlyValuesHolder objects.");
                }

                SetValue(ImportedDataHeaders.gh, currentMonth, row.Gh);
                SetValue(ImportedDataHeaders.dh, currentMonth, row.Dh);
                SetValue(ImportedDataHeaders.ff, currentMonth, row.FF);

                SetValue(ImportedDataHeaders.td, currentMonth, row.Td);

                SetValue(ImportedDataHeaders.rr, currentMonth, row.RR);
                SetValue(ImportedDataHeaders.rd, currentMonth, row.Rd);

                SetValue(ImportedDataHeaders.tt, currentMonth, row.Ta);
                SetValue(ImportedDataHeaders.tddmax, currentMonth, row.Tadmax);
                SetValue(ImportedDataHeaders.tddmin, currentMonth, row.Tadmin);
                SetValue(ImportedDataHeaders.thmax, currentMonth, row.Tamax);
                SetValue(ImportedDataHeaders.thmin, currentMonth, row.Tamin);

                // The row's Year column is stored as an ordinary monthly value under the y key,
                // apart from the Year field.
                SetValue(ImportedDataHeaders.y, currentMonth, row.Year);
                currentMonth++;
            }

            Month = 1;
        }

        /// <summary>
        /// Arrays are created on the first SetValue for each parameter, so a parameter that was
        /// never set has no entry.
        /// </summary>
        private readonly Dictionary<ImportedDataHeaders, float?[]> _values = new Dictionary<ImportedDataHeaders, float?[]>();
        public int? Year;
        public int? Month;

        public ImportedDataQuality RadiationDataQuality { get; set; }
        public ImportedDataQuality TemperatureDataQuality { get; set; }

        public int? RadiationDataQualityExact { get; set; }
        public float? TemperatureDataQualityExcact { get; set; }

        private float _radiationDataQualityPercentage;
        public float RadiationDataQualityPercentage
        {
            get { return _radiationDataQualityPercentage; }
            set
            {
                _radiationDataQualityPercentage = value;
                RadiationDataQuality = ConvertPercentageToQualityLevel(value);
            }
        }

        private float _temperatureDataQualityPercentage;
        public float TemperatureDataQualityPercentage
        {
            get { return _temperatureDataQualityPercentage; }
            set
            {
                _temperatureDataQualityPercentage = value;
                TemperatureDataQuality = ConvertPercentageToQualityLevel(value);
            }
        }

        private ImportedDataQuality ConvertPercentageToQualityLevel(float value)
        {
            // Six or below is VeryGood, up to ten is Good, and anything above is Poor. For
            // example, 8.5 gives Good and 10.01 gives Poor.
            if (value <= 6)
            {
                return ImportedDataQuality.VeryGood;
            }

            if (value <= 10)
            {
                return ImportedDataQuality.Good;
            }

            return ImportedDataQuality.Poor;
        }

        public float?[] GetValues(ImportedDataHeaders key)
        {
            // Returns the stored array itself, so a caller's changes to its elements change this
            // object.
            return _values.ContainsKey(key) ? _values[key] : null;
        }

        public float? GetValue(ImportedDataHeaders parameter, int month)
        {
            // An absent parameter gives null. For a present one, a month outside 1 to 12 throws
            // IndexOutOfRangeException.
            return !_values.ContainsKey(parameter) ? null : _values[parameter][month - 1];
        }

        public float GetValueForImpdata(ImportedDataHeaders parameter, int month)
        {
            return GetValue(parameter, month).AsNonNullable();
        }

        public void SetValue(ImportedDataHeaders parameter, int month, float? value)
        {
            if (!_values.ContainsKey(parameter))
            {
                // The new array starts with all twelve months null.
                _values[parameter] = new float?[12];
            }

            _values[parameter][month - 1] = value;
        }

        public List<MonthlyValuesHolder> ConvertToHolderList()
        {
            var list = new List<MonthlyValuesHolder>();

            // Always yields twelve holders, with null properties for parameters that were never
            // set.
            for (int i = 1; i <= 12; i++)
            {
                var holder = new MonthlyValuesHolder()
                                {
                                    Gh = GetValue(ImportedDataHeaders.gh, i),
                                    Dh = GetValue(ImportedDataHeaders.dh, i),
                                    Ta = GetValue(ImportedDataHeaders.tt, i),
                                    Td = GetValue(ImportedDataHeaders.td, i),
                                    RR = GetValue(ImportedDataHeaders.rr, i),
                                    Rd = GetValue(ImportedDataHeaders.rd, i),
                                    FF = GetValue(ImportedDataHeaders.ff, i),
                                    Tadmin = GetValue(ImportedDataHeaders.tddmin, i),
                                    Tadmax = GetValue(ImportedDataHeaders.tddmax, i),
                                    Tamin = GetValue(ImportedDataHeaders.thmin, i),
                                    Tamax = GetValue(ImportedDataHeaders.thmax, i),
                                    Year = GetValue(ImportedDataHeaders.y, i)
                                };

                list.Add(holder);
            }

            return list;
        }

        public MonthlyImportedData ConvertToMonthlyImportedData()
        {
            var monthlyData = new MonthlyImportedData();

            // Year and starting month are copied only when present; otherwise MonthlyImportedData
            // keeps its own defaults.
            if (Year.HasValue)
            {
                monthlyData.Year = Year.Value;
            }

            if (Month.HasValue)
            {
                monthlyData.startingMonth = Month.Value;
            }
            monthlyData.GlobalRadiationDataQuality = RadiationDataQuality;
            monthlyData.TemperatureDataQuality = TemperatureDataQuality;
            // The stored arrays are shared by reference, not copied, and a missing parameter gives
            // null.
            monthlyData.GlobalRadiation = GetValues(ImportedDataHeaders.gh);            
            monthlyData.DiffuseRadiationHorizontal = GetValues(ImportedDataHeaders.dh);
            monthlyData.Temperature = GetValues(ImportedDataHeaders.tt);
            monthlyData.TemperatureDailyMinimum = GetValues(ImportedDataHeaders.tddmin);
            monthlyData.TemperatureDailyMaximum = GetValues(ImportedDataHeaders.tddmax);
            monthlyData.TemperatureHourlyMinimum = GetValues(ImportedDataHeaders.thmin);
            monthlyData.TemperatureHourlyMaximum = GetValues(ImportedDataHeaders.thmax);
            monthlyData.DewpointTemperature = GetValues(ImportedDataHeaders.td);
            monthlyData.Windspeed = GetValues(ImportedDataHeaders.ff);
            monthlyData.RainRate = GetValues(ImportedDataHeaders.rr);
            monthlyData.RainDays = GetValues(ImportedDataHeaders.rd);
            return monthlyData;
        }
    }

    /// <summary>
    /// Holds a row from the import form
    /// </summary>
    public class MonthlyValuesHolder
    {
        public float? Gh { get; set; }
        public float? Dh { get; set; }
        public float? Ta { get; set; }
        public float? Td { get; set; }
        public float? RR { get; set; }
        public float? Rd { get; set; }
        public float? FF { get; set; }
        public float? Tadmin { get; set; }
        public float? Tadmax { get; set; }
        public float? Tamin { get; set; }
        public float? Tamax { get; set; }
        public float? Year { get; set; }
    }
}
