/*
 * Abstract base for every kind of location: identity, names, coordinates, time settings, type
 * codes, attached data and UI flags for favorite and selected. A calculation result can be
 * attached through CalculationResult, which keeps it in a temporary file written with
 * BinaryFormatter and falls back to holding it in memory when writing fails. The WMO helpers all
 * start from the virtual GetWmo, which returns empty text here and is overridden in
 * LocationWeatherStation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows;
using DllAccess;
using Meteonorm.Helpers.Coordinates;
using Meteonorm.Helpers.Misc;
using DORLATRA.Shared.Logging;

namespace Meteonorm.Models
{
    public abstract class Location : System.ComponentModel.INotifyPropertyChanged
    {
        private bool _isFavorite = false;
        private bool _isSelected = false;

        protected Location()
        {
            // New locations start at coordinates (0, 0) with no altitude and a timereference of
            // -30.
            timereference = -30;
            Coordinates = new Coordinates(new WGS84(0, 0));
            Data = new DataAttachment();
        }

        public string id { get; set; }
        public string name { get; set; }

        public string SaneName => Files.SanitizeString(name);
        public Coordinates Coordinates { get; set; }
        public double timezone { get; set; }
        public double timereference { get; set; }
        public LocationSituations situation { get; set; }
        public LocationTypes type { get; set; }
        public LocationDBTypes dbtype { get; set; }

        public DataAttachment Data { get; set; }

        public bool HasHighHorizon { get; set; }

        public virtual bool HasUrbanHeat { get; set; }

        public virtual bool HasFutureData { get; set; }

        /// <summary>
        /// Reads prefer the in-memory backup, then the temp file; a missing or unreadable file is
        /// logged and read as null, and each read deserializes a fresh object from disk.
        /// </summary>
        internal DllAccess.DLLResult CalculationResult
        {
            get
            {
                if (CalculationResultBackup != null)
                    return CalculationResultBackup;

                if (SerializedCalculationResultFile == null)
                    return null;

                DllAccess.DLLResult result;
                try
                {
                    using (FileStream fs = new FileStream(SerializedCalculationResultFile, FileMode.Open))
                    {
                        var bf = new BinaryFormatter();
                        result = (DllAccess.DLLResult)bf.Deserialize(fs);
                    }
                }
                catch (Exception e)
                {
                    Logger.Exception(e);
                    return null;
                }

                return result;
            }
            set
            {
                // The previous temp file is deleted first; a failed delete is only logged and the
                // new value still goes to a new file.
                if (SerializedCalculationResultFile != null)
                {
                    try
                    {
                        File.Delete(SerializedCalculationResultFile);
                    }
                    catch (Exception e)
                    {
                        Logger.Exception(e);
                    }
                }

                try
                {
                    // Each assignment writes to a new temporary .data name.
                    string filename = Directories.GetTemporaryFilename(".data");
                    using (FileStream fs = new FileStream(filename, FileMode.OpenOrCreate))
                    {
                        var bf = new BinaryFormatter();
                        bf.Serialize(fs, value);
                    }

                    SerializedCalculationResultFile = filename;
                }
                catch (Exception e)
                {
                    // If serialization fails the value is kept in memory instead; assigning null
                    // also lands here, because Serialize throws on null, so the backup becomes
                    // null, the file reference is dropped and the getter then returns null.
                    CalculationResultBackup = value;
                    SerializedCalculationResultFile = null;
                    Logger.Exception(e);
                }
            }
        }

        private string SerializedCalculationResultFile { get; set; }
        private DllAccess.DLLResult CalculationResultBackup { get; set; }

        public string objecttype => GetType().Name;

        /// <summary>
        /// Combines runtime type name and id, e.g. a LocationCity with id 42 gives "LocationCity
        /// 42", so equal ids of different location kinds stay distinct.
        /// </summary>
        public string uniqueID => $"{objecttype} {id}";

        public virtual string TemperaturePeriodOneDateRange => null;
        public virtual string GlobalRadiationPeriodOneDateRange => null;

        // Is only for WeatherStations
        public virtual string TemperaturePeriodTwoDateRange => null;
        public virtual string GlobalRadiationPeriodTwoDateRange => null;

        public bool isFavorite
        {
            get => _isFavorite;
            // Unlike Coordinates, these setters raise PropertyChanged on every assignment, even
            // when the value is unchanged.
            set { _isFavorite = value;
                OnPropertyChanged("isFavorite");
            }
        }

        public bool isSelected
        {
            get => _isSelected;
            set { _isSelected = value;
                OnPropertyChanged("isSelected");
            }
        }


        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string p)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new System.ComponentModel.PropertyChangedEventArgs(p));
        }

        public virtual string GetWmo()
        {
            return "";
        }

        /// <summary>
        /// The base GetWmo returns an empty string, which fails to parse and yields 0; only
        /// FormatException is mapped to 0, other parse exceptions propagate.
        /// </summary>
        public long GetWmoAsLong()
        {
            try
            {
                return long.Parse(GetWmo());
            }
            catch (FormatException)
            {
                return 0;
            }
        }

        public override string ToString()
        {
            return name;
        }

        public int GetWmoAsInt()
        {
            // TryParse leaves 0 on any failure, including null, empty text and values outside int
            // range.
            int.TryParse(GetWmo(), out var i);
            return i;
        }

        public List<SunriseSunset> SunriseSunsets { get; set; }
    }
}
