/*
 * Holds the inputs that go with one location's calculation: the horizon choice and its point
 * lists, imported monthly or hourly measurement data, the turbidity source and its arrays, albedo
 * with tilt angles, and astronomic sunshine. Most setters raise PropertyChanged only when the
 * value really changes, so bound views refresh without feedback loops. PrepareTurbidity fills the
 * calculated, custom and nearest-station turbidity before GetCurrentTurbidity reads them. The
 * constructor seeds an empty import file name, a default file year and a 0.2 albedo.
 */
using DllAccess;
using DllAccess.Calculations.Helpers;
using Meteonorm.Helpers.Misc;
using Meteonorm.Models.Importers;
using DORLATRA.Shared.Translation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace Meteonorm.Models
{
    public class DataAttachment : INotifyPropertyChanged
    {
        #region Horizon

        /// <summary>
        /// The horizon parameter for this call from the temporary horizon file.
        /// </summary>
        public string HoricatcherInputfile { get; set; }

        /// <summary>
        /// Selects which case HorizonFile takes.
        /// </summary>
        public HorizonType HorizonType { get; set; }
        /// <summary>
        /// The horizon parameter for this call (from temporary file)
        /// </summary>
        public string HorizonFile
        {
            get
            {
                // Flat and any unlisted type give "-999", and Auto gives "auto". File writes
                // FinalHorizonClean through HorizonImporter.SaveToDiskTemporary and returns its
                // result, falling back to "-999" when the list is null or empty. With the File
                // type, each read of this property calls SaveToDiskTemporary again.
                switch (HorizonType)
                {
                    case HorizonType.Flat:
                        return "-999";
                    case HorizonType.Auto:
                        return "auto";
                    case HorizonType.File:
                        return FinalHorizonClean != null && FinalHorizonClean.Count > 0 
                            ? HorizonImporter.SaveToDiskTemporary(FinalHorizonClean)
                            : "-999";
                    default:
                        return "-999";
                }
            }
        }

        /// <summary>
        /// Returns true of a user horizon was given and it is not empty.
        /// </summary>
        public bool HasUserHorizon
        {
            // Looks at UserHorizonCache rather than FinalHorizonClean. It is true only for the
            // File type with at least one cached user point.
            get { return HorizonType == HorizonType.File && UserHorizonCache != null && UserHorizonCache.Any(); }
        }

        /// <summary>
        /// The horizon file parameter originally set when the attachment is created.
        /// </summary>
        public string UnmodifiedLoadedHorizonFile { get; set; }

        public string HorizonBackgroundImage { get; set; }

        public List<HorizonPoint> TopographicalHorizonCache { get; set; }
        public bool TopographicalHorizonDisabled { get; set; }

        public List<HorizonPoint> UserHorizonCache { get; set; }

        /// <summary>
        /// For the File type, HorizonFile writes out this list.
        /// </summary>
        public List<HorizonPoint> FinalHorizonClean { get; set; }

        #endregion

        #region ImportData

        public string MontempFile { get; set; }
        /// <summary>
        /// The ImportedData and ImportDataFile setters can set this to true but never clear it.
        /// Only a direct assignment sets it back to false.
        /// </summary>
        public bool HasImportedDataAttached { get; set; }

        private ImportedData _importedData;
        public ImportedData ImportedData
        {
            get { return _importedData; }
            set
            {
                _importedData = value;
                // Assigning null leaves the flag as it was.
                if (value != null) HasImportedDataAttached = true;
            }
        }

        private string _importDataFile;
        public string ImportDataFile
        {
            get { return _importDataFile; }
            set
            {
                // An unchanged value returns here and raises no event.
                if (_importDataFile == value) return;
                _importDataFile = value;
                // An empty name, such as the constructor's "", leaves the flag untouched but still
                // raises PropertyChanged.
                if (!string.IsNullOrEmpty(value))
                {
                    HasImportedDataAttached = true;
                }
                OnPropertyChanged("ImportDataFile");
            }
        }

        public int ImportDataFileYear { get; set; }
        public int ImportDataFileMonth { get; set; }
        public string ImportDataPeriodStringLocalized {
            get {

                // With no import attached the text is empty. A non-empty file name takes priority
                // over ImportedData.
                if (!HasImportedDataAttached)
                    return "";

                // These defaults are overwritten by whichever branch runs below.
                var month = 1;
                var year = 2005;

                if (!string.IsNullOrEmpty(ImportDataFile))
                {
                    year = ImportDataFileYear;
                    month = ImportDataFileMonth;
                }
                else
                {
                    year = ImportedData.Year.Value;
                    // Uses ImportedData.Year when no file name is set, and treats a missing Month
                    // as January.
                    month = !ImportedData.Month.HasValue ? 1 : ImportedData.Month.Value;
                }

                // A January start covers one calendar year, so only the year is shown.
                if (month == 1)
                {
                    return year.ToString();
                }

                // Otherwise the period spans twelve months across two years. For example, month 4
                // of 2010 pairs the invariant month names for 4 and 3 (each translated, then
                // passed through Truncate(3)) with 2010 and 2011.
                return string.Format("{0} {1} - {2} {3}",
                    CultureInfo.InvariantCulture.DateTimeFormat.GetMonthName(month).Translate().Truncate(3), year,
                    CultureInfo.InvariantCulture.DateTimeFormat.GetMonthName(month - 1).Translate().Truncate(3), year + 1);
            } 
        }
        public int? ImportDataFileGhQuality { get; set; }
        public float? ImportDataFileTaQuality { get; set; }
        public int? ImportDataFileGhQualityMonthly { get; set; }
        public float? ImportDataFileTaQualityMonthly { get; set; }

        #endregion

        #region Turbidity

        private TurbidityType _turbidityType;
        public TurbidityType TurbidityType 
        { 
            get { return _turbidityType; }
            set
            {
                if (_turbidityType == value)
                    return;

                _turbidityType = value;
                OnPropertyChanged("TurbidityType");
            }
        }
        private TurbidityVariance _turbidityVariance;
        public TurbidityVariance TurbidityVariance 
        {
            get { return _turbidityVariance; }
            set
            {
                if (_turbidityVariance == value)
                    return;

                _turbidityVariance = value;
                OnPropertyChanged("TurbidityVariance");
            }
        }

        /// <summary>
        /// Filled by PrepareTurbidity when still null.
        /// </summary>
        public AeronetStation NearestStation { get; set; }

        public float[] CalculatedTurbidity { get; set; }
        public float[] CustomTurbidity { get; set; }
        public float[] NearestStationTurbidity
        {
            // Returns null when no station is set.
            get { return NearestStation != null ? NearestStation.Turbidity : null; }
        }

        #endregion

        #region Albedo

        private AlbedoType _albedoType;
        public AlbedoType AlbedoType {
            get { return _albedoType; }
            set
            {
                if (_albedoType == value)
                    return;

                _albedoType = value;
                OnPropertyChanged("AlbedoType");
            }
        }
        private int _azimuth;
        public int Azimuth 
        {
            // The getter reduces the stored value modulo 360, so storing 370 reads back as 10. The
            // setter compares and stores the raw value, so 370 and 10 count as different writes.
            get { return _azimuth % 360; }
            set
            {
                if (_azimuth == value)
                    return;

                _azimuth = value;
                OnPropertyChanged("Azimuth");
            }
        }

        private int _inclination;
        public int Inclination 
        {
            get { return _inclination; }
            set
            {
                if (_inclination == value)
                    return;

                _inclination = value;
                OnPropertyChanged("Inclination");
            }
        }
        private float _albedo;
        public float Albedo 
        {
            get { return _albedo; }
            set
            {
                // The change test compares against the raw input, and only then is the value
                // clamped to the range 0.05 to 0.9. For example, 1.5 stores 0.9 and 0.01 stores
                // 0.05.
                if (Math.Abs(_albedo - value) < 0.0001)
                    return;

                _albedo = Math.Min(Math.Max(value, 0.05f), 0.9f);
                OnPropertyChanged("Albedo");
            }
        }

        #endregion

        #region Sunshine

        /// <summary>
        /// Astronomic sunshine based on the horizon. Not visible if the user hides it.
        /// </summary>
        public float[] AstronomicSunshine { get; set; }

        #endregion

        private bool _isCalculated;
        public bool IsCalculated
        {
            get { return _isCalculated; }
            set
            {
                if (_isCalculated == value)
                    return;

                _isCalculated = value;
                OnPropertyChanged("IsCalculated");
            }
        }

		public TiltModels BatchModeOverrideTiltModel { get; internal set; }

		public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The name passed in must match the property name exactly for bindings to refresh.
        /// </summary>
        private void OnPropertyChanged(string p)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(p));
        }

        public DataAttachment()
        {
            // Goes through the setter: null differs from "", so the event fires, but the
            // imported-data flag stays false.
            ImportDataFile = "";
            ImportDataFileYear = 2009;

            // Through the setter, 0.2 differs from the initial 0 and lies inside the clamp range,
            // so it is stored as is.
            Albedo = 0.2f;
        }

        public float[] GetCurrentTurbidity()
        {
            // Returns the array for the selected source, and any unlisted type falls back to the
            // calculated array. AeronetSolar reads NearestStation directly, so PrepareTurbidity
            // should have found a station first.
            switch (TurbidityType)
            {
                case TurbidityType.Calculate:
                    return CalculatedTurbidity;
                case TurbidityType.AeronetSolar:
                    return NearestStation.Turbidity;
                case TurbidityType.Custom:
                    return CustomTurbidity;
                default:
                    return CalculatedTurbidity;
            }
        }
        public float GetCurrentAlbedo()
        {
            // Only the fixed type returns the stored Albedo. The daily type and every other type
            // return -999.
            switch (AlbedoType)
            {
                case AlbedoType.AlbedoDayly:
                    return -999;
                case AlbedoType.AlbedoFixed:
                    return Albedo;
                default:
                    return -999;
            }
        }

        /// <summary>
        /// Fills only the pieces that are still null, so repeated calls keep earlier results and
        /// earlier user edits.
        /// </summary>
        public void PrepareTurbidity(Location l, IEnumerable<AeronetStation> list)
        {
            if (CalculatedTurbidity == null)
                CalculatedTurbidity = DLLAccess.CalculateTurbidity(l.Coordinates.Latitude, l.Coordinates.Longitude, l.Coordinates.Altitude.AsNonNullable(), Directories.DataDirectory);

            if (CustomTurbidity == null)
                CustomTurbidity = CalculatedTurbidity;

            if (NearestStation == null)
                NearestStation = AeronetHelper.FindClosestStationTo(l, list);
        }
    }
}
