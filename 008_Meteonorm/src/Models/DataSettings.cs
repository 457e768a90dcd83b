/*
 * Holds the processing options as bindable properties, and each setter returns early on an
 * unchanged value, stores the new one and raises PropertyChanged unless suspendPropertyChanges is
 * true. Most setters from tiltModel through the PHPP integers clear the defaults flag when given
 * anything other than their own default value; none of them ever sets it back to true. The PHPP
 * integer setters also clamp their input to a fixed range, and the cold inner and outer
 * temperatures limit each other. GetYear, GetOutputFormatID and GetOutputFormat read these
 * settings to derive values, and SetOutputFormatByID writes outputFormat back.
 */
using DllAccess;
using DORLATRA.Shared.Types;
using Meteonorm.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Meteonorm.Properties;

namespace Meteonorm.Models
{
    /// <summary>
    /// Views bind through INotifyPropertyChanged, so each setter passes a property name as a string
    /// literal, and a listener only reacts to the exact name that setter passes.
    /// </summary>
    public class DataSettings : INotifyPropertyChanged
    {
        // Occurrences of .defaults = false; will cause the name of the processing settings to change
        // to 'custom'. Therefore they need to always be right!
        private bool _defaults = true;
        /// <summary>
        /// No initializer or constructor assignment, so this starts at the enum's zero value;
        /// GetYear compares it against DataSource.IMPORT.
        /// </summary>
        private DataSource _dataSource;
        /// <summary>
        /// Overwritten with YEARLY by the constructor, so the enum's zero value is never the
        /// starting state.
        /// </summary>
        private TemperatureTimeperiods _temperatureTimeperiod;
        /// <summary>
        /// Also set to YEARLY in the constructor; GetYear switches to period-based years only when
        /// this is PERIODS.
        /// </summary>
        private GlobalRadiationTimeperiods _globalRadiationTimeperiod;
        /// <summary>
        /// Assigned here and again in the constructor with the same value, so both agree on
        /// HorizonEnabled.
        /// </summary>
        private Horizoncorrections _horizonCorrection = Horizoncorrections.HorizonEnabled;
        /// <summary>
        /// Starts at the enum's zero value; assigning fields directly, as the constructor does,
        /// skips the defaults bookkeeping done in the setters.
        /// </summary>
        private TiltModels _tiltModel;
        private DiffuseRadiationModels _diffuseRadiationModel;
        /// <summary>
        /// Initialised to the same value the radiationModel setter treats as default, so a new
        /// instance starts as a default configuration for this setting.
        /// </summary>
        private RadiationModels _radiationModel = RadiationModels.DIFFUSE_HYBRID;
        private TemperatureModels _temperatureModel;
        private ClearSkyModels _clearSkyModel;
        private RandomSeeds _randomSeed;
        private TemperatureExtremes _temperatureExtreme;
        private TemperatureExtremesSummer _temperatureExtremeSummer;
        private TemperatureExtremesWinter _temperatureExtremeWinter;
        private RadiationExtremes _radiationExtreme;
        private RadiationExtremesSummer _radiationExtremeSummer;
        private RadiationExtremesWinter _radiationExtremeWinter;
        private Timesystems _timesystem;

        /// <summary>
        /// Must keep the form "outputFormat_&lt;number&gt;" for GetOutputFormatID to read the
        /// number; the initial value yields id 1.
        /// </summary>
        private string _outputFormat = "outputFormat_1";
        /// <summary>
        /// Created eagerly because the setter calls Equals on the current value before replacing
        /// it.
        /// </summary>
        private CustomOutputformat _customOutputformat = new CustomOutputformat();

        private FutureScenarios _futureScenario = FutureScenarios.ALL;

        /// <summary>
        /// GetYear turns this enum's integer value into a year as 2010 + 10 * value.
        /// </summary>
        private FuturePeriods _futurePeriod = FuturePeriods.TWENTY_TEN_TWENTYNINETEEN;
        #region Climewizard 
        //Hot-Cold-Period-Parameters
        private int _phppColdDays = 4;
        /// <summary>
        /// Each PHPP initial value equals the number its setter compares against before clearing
        /// defaults, and lies inside that setter's clamp range.
        /// </summary>
        private int _phppHotDays = 2;
        private int _phppColdInnerTemp = 20;
        /// <summary>
        /// Must not exceed _phppColdInnerTemp; the two setters below keep outer &lt;= inner.
        /// </summary>
        private int _phppColdOuterTemp = 12;
        private int _phppColdHourAverage = 12;
        private int _phppHotMinTemp = 24;
        private int _phppHotNightOuterTemp = 21;
        private int _phppHotNightHumidity = 14;
        #endregion

        /// <summary>
        /// Raised through OnPropertyChanged only, so it is silent while suspendPropertyChanges is
        /// true.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first means a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            var handler = PropertyChanged;
            // Suppressed notifications are dropped, not queued, so values changed while suspended
            // are not announced when suspension ends.
            if (handler != null && !suspendPropertyChanges)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #region XMLSettings - should always have a setter!
        #region Data Set and general settings
        /// <summary>
        /// Cleared by the model, extreme, time system and PHPP setters; setting it to true only
        /// changes the flag and leaves every other value as it is.
        /// </summary>
        public bool defaults
        {
            get { return _defaults; }
            set
            {
                if (_defaults == value) return;
                _defaults = value;
                OnPropertyChanged("defaults");
            }
        }
        /// <summary>
        /// Corresponds to the Data object
        /// </summary>
        public DataSource DataSource
        {
            get { return _dataSource; }
            set
            {
                if (_dataSource == value) return;
                _dataSource = value;
                OnPropertyChanged("DataSource");
            }
        }
        /// <summary>
        /// Corresponds to the Data object
        /// </summary>
        public string outputFormat
        {
            get { return _outputFormat; }
            set
            {
                // string.Equals here is an ordinal, case-sensitive comparison, so a value
                // differing only in case is stored and announced.
                if (_outputFormat.Equals(value)) return;
                _outputFormat = value;
                OnPropertyChanged("outputFormat");
            }
        }
        /// <summary>
        /// Corresponds to the Data object
        /// </summary>
        public CustomOutputformat customOutputformat
        {
            get
            {
                return _customOutputformat;
            }
            set
            {
                if (_customOutputformat.Equals(value))
                    return;
                _customOutputformat = value;
                // Raises "customOutputFormat" with a capital F, which differs in case from the
                // property name customOutputformat.
                OnPropertyChanged("customOutputFormat");
            }
        }
        #region time settings
        /// <summary>
        /// Corresponds to the Data object
        /// </summary>

        public TemperatureTimeperiods temperatureTimeperiod
        {
            get { return _temperatureTimeperiod; }
            set
            {
                if (_temperatureTimeperiod == value) return;
                _temperatureTimeperiod = value;
                OnPropertyChanged("temperatureTimeperiod");
            }
        }

        public FutureScenarios futureScenario
        {
            get { return _futureScenario; }
            set
            {
                if (_futureScenario == value) return;
                _futureScenario = value;
                OnPropertyChanged("futureScenario");
            }
        }
        public FuturePeriods futurePeriod
        {
            get { return _futurePeriod; }
            set
            {
                if (_futurePeriod == value) return;
                _futurePeriod = value;
                OnPropertyChanged("futurePeriod");
            }
        }
        /// <summary>
        /// Corresponds to the Data object
        /// </summary>
        public GlobalRadiationTimeperiods radiationTimeperiod
        {
            get { return _globalRadiationTimeperiod; }
            set
            {
                // The setter raises "globalRadiationTimeperiod", the field's name, rather than the
                // property name radiationTimeperiod.
                if (_globalRadiationTimeperiod == value) return;
                _globalRadiationTimeperiod = value;
                OnPropertyChanged("globalRadiationTimeperiod");
            }
        }

        public Horizoncorrections horizonCorrection
        {
            get { return _horizonCorrection; }
            set
            {
                if (_horizonCorrection == value) return;
                _horizonCorrection = value;
                OnPropertyChanged("horizonCorrection");
            }
        }
        #endregion
        #endregion
        #region Model selection
        /// <summary>
        /// Corresponds to the TransposeSettings object
        /// </summary>
        public TiltModels tiltModel
        {
            get { return _tiltModel; }
            set
            {
                if (_tiltModel == value) return;
                _tiltModel = value;
                // Only a move to a non-default model clears the flag. Choosing
                // ISOTROPIC_PEREZ_1990 again leaves defaults unchanged, so once false it stays
                // false. The flag's own change event fires before "tiltModel".
                if (value != TiltModels.ISOTROPIC_PEREZ_1990)
                    defaults = false;
                OnPropertyChanged("tiltModel");
            }
        }
        /// <summary>
        /// Corresponds to the TransposeSettings object
        /// </summary>
        public DiffuseRadiationModels diffuseRadiationModel
        {
            get { return _diffuseRadiationModel; }
            set
            {
                if (_diffuseRadiationModel == value) return;
                _diffuseRadiationModel = value;
                // Same rule as tiltModel: any value other than DIFFUSE_ORD_ROO marks the settings
                // as custom.
                if (value != DiffuseRadiationModels.DIFFUSE_ORD_ROO)
                    defaults = false;
                OnPropertyChanged("diffuseRadiationModel");
            }
        }
        /// <summary>
        /// Corresponds to the Data object - RadiationModels enums are NOT INDENTICAL - do not merge!
        /// </summary>
        public RadiationModels radiationModel
        {
            get { return _radiationModel; }
            set
            {
                if (_radiationModel == value) return;
                _radiationModel = value;
                // Compares against DIFFUSE_HYBRID, the field's initial value; switching away and
                // back leaves defaults false.
                if (value != RadiationModels.DIFFUSE_HYBRID)
                    defaults = false;
                OnPropertyChanged("radiationModel");
            }
        }
        /// <summary>
        /// Corresponds to the TemperatureModels object
        /// </summary>
        public TemperatureModels temperatureModel
        {
            get { return _temperatureModel; }
            set
            {
                if (_temperatureModel == value) return;
                _temperatureModel = value;
                // Any temperature model other than LINKE_PERIODS clears defaults.
                if (value != TemperatureModels.LINKE_PERIODS)
                    defaults = false;
                OnPropertyChanged("temperatureModel");
            }
        }
        /// <summary>
        /// Corresponds to the TemperatureModels object
        /// </summary>
        public ClearSkyModels clearSkyModel
        {
            get { return _clearSkyModel; }
            set
            {
                if (_clearSkyModel == value) return;
                _clearSkyModel = value;
                // Any clear-sky model other than CLEAR_SKY_LINKE clears defaults.
                if (value != ClearSkyModels.CLEAR_SKY_LINKE)
                    defaults = false;
                OnPropertyChanged("clearSkyModel");
            }
        }
        /// <summary>
        /// Corresponds to the Data object
        /// </summary>
        public RandomSeeds randomSeed
        {
            get { return _randomSeed; }
            set
            {
                if (_randomSeed == value) return;
                _randomSeed = value;
                // Switching the random seed tag on, or to anything other than RANDOM_SEED_TAG_OFF,
                // clears defaults.
                if (value != RandomSeeds.RANDOM_SEED_TAG_OFF)
                    defaults = false;
                OnPropertyChanged("randomSeed");
            }
        }
        #endregion
        #region Extreme value settings
        /// <summary>
        /// Corresponds to the Data object
        /// </summary>
        public TemperatureExtremes temperatureExtreme
        {
            get { return _temperatureExtreme; }
            set
            {
                if (_temperatureExtreme == value) return;
                _temperatureExtreme = value;
                // Each extreme-value setter has its own default value (IEC here; IEC_T, DAY365_T,
                // CV_IEC, IEC_G and DAY365_G below), and any other value clears defaults.
                if (value != TemperatureExtremes.IEC)
                    defaults = false;
                OnPropertyChanged("temperatureExtreme");
            }
        }
        /// <summary>
        /// Corresponds to the Data object
        /// </summary>
        public TemperatureExtremesSummer temperatureExtremeSummer
        {
            get { return _temperatureExtremeSummer; }
            set
            {
                if (_temperatureExtremeSummer == value) return;
                _temperatureExtremeSummer = value;
                if (value != TemperatureExtremesSummer.IEC_T)
                    defaults = false;
                OnPropertyChanged("temperatureExtremeSummer");
            }
        }
        /// <summary>
        /// Corresponds to the Data object
        /// </summary>
        public TemperatureExtremesWinter temperatureExtremeWinter
        {
            get { return _temperatureExtremeWinter; }
            set
            {
                if (_temperatureExtremeWinter == value) return;
                _temperatureExtremeWinter = value;
                if (value != TemperatureExtremesWinter.DAY365_T)
                    defaults = false;
                OnPropertyChanged("temperatureExtremeWinter");
            }
        }
        /// <summary>
        /// Corresponds to the Data object
        /// </summary>
        public RadiationExtremes radiationExtreme
        {
            get { return _radiationExtreme; }
            set
            {
                if (_radiationExtreme == value) return;
                _radiationExtreme = value;
                if (value != RadiationExtremes.CV_IEC)
                    defaults = false;
                OnPropertyChanged("radiationExtreme");
            }
        }
        /// <summary>
        /// Corresponds to the Data object
        /// </summary>
        public RadiationExtremesSummer radiationExtremeSummer
        {
            get { return _radiationExtremeSummer; }
            set
            {
                if (_radiationExtremeSummer == value) return;
                _radiationExtremeSummer = value;
                if (value != RadiationExtremesSummer.IEC_G)
                    defaults = false;
                OnPropertyChanged("radiationExtremeSummer");
            }
        }
        /// <summary>
        /// Corresponds to the Data object
        /// </summary>
        public RadiationExtremesWinter radiationExtremeWinter
        {
            get { return _radiationExtremeWinter; }
            set
            {
                if (_radiationExtremeWinter == value) return;
                _radiationExtremeWinter = value;
                if (value != RadiationExtremesWinter.DAY365_G)
                    defaults = false;
                OnPropertyChanged("radiationExtremeWinter");
            }
        }
        #endregion
        /// <summary>
        /// Corresponds to the Data object
        /// </summary>
        public Timesystems timesystem
        {
            get { return _timesystem; }
            set
            {
                if (_timesystem == value) return;
                _timesystem = value;
                // Any time system other than TS_UT clears defaults.
                if (value != Timesystems.TS_UT)
                    defaults = false;
                OnPropertyChanged("timesystem");
            }
        }
        #region properties for climewizard
        public int phppColdDays
        {
            get { return _phppColdDays; }
            set
            {
                // Clamps to 1..7. For example, 9 gives Min(9,7)=7, then Max(7,1)=7, and 0 gives 1.
                int v = Math.Max(Math.Min(value, 7), 1);
                // The early return compares the clamped value, so an out-of-range input that
                // clamps to the stored value changes nothing, including the defaults flag.
                if (v == _phppColdDays)
                    return;
                _phppColdDays = v;
                // Tests the raw input, not the clamped v. Setting 0 stores 1 and clears defaults,
                // and setting 4 never clears it.
                if (value != 4)
                    defaults = false;
                OnPropertyChanged("phppColdDays");
            }
        }

        
        public int phppHotDays
        {
            get { return _phppHotDays; }
            set
            {
                // Clamps to 1..10; the default is 2.
                int v = Math.Max(Math.Min(value, 10), 1);
                if (v == _phppHotDays)
                    return;
                _phppHotDays = v;
                if (value != 2)
                    defaults = false;
                
                OnPropertyChanged("phppHotDays");
            }
        }

       
        public int phppColdInnerTemp
        {
            get { return _phppColdInnerTemp; }
            set
            {
                // Clamps to 10..24, then raises the result to at least the current outer
                // temperature. With outer 12, input 8 gives Min(8,24)=8, Max(8,10)=10, then
                // Max(10,12)=12.
                int v = Math.Max(Math.Max(Math.Min(value, 24), 10), _phppColdOuterTemp);
                
                if (v == _phppColdInnerTemp)
                    return;
                _phppColdInnerTemp = v;
                // Like the other PHPP setters, this tests the raw input. An input adjusted to 20
                // by the clamp still clears defaults unless the input itself was 20.
                if (value != 20)
                    defaults = false;
                OnPropertyChanged("phppColdInnerTemp");
            }
        }

       
        public int phppColdOuterTemp
        {
            get { return _phppColdOuterTemp; }
            set
            {
                // Clamps to 10..24, then lowers the result to at most the current inner
                // temperature. With inner 20, input 23 gives 23, then Min(23,20)=20. To raise both
                // values, set the inner temperature first, or the outer one is capped by the old
                // inner value.
                int v = Math.Min(Math.Max(Math.Min(value, 24), 10), _phppColdInnerTemp);
                
                if (v == _phppColdOuterTemp)
                    return;
                _phppColdOuterTemp = v;
                if(value!=12)
                    defaults = false;
                OnPropertyChanged("phppColdOuterTemp");
            }
        }

        public int phppColdHourAverage
        {
            get { return _phppColdHourAverage; }
            set
            {
                // Clamps to 2..24; the default is 12.
                int v = Math.Max(Math.Min(value, 24), 2);
                if (v == _phppColdHourAverage)
                    return;
                _phppColdHourAverage = v;
                if (value != 12)
                    defaults = false;
                OnPropertyChanged("phppColdHourAverage");
            }
        }
        public int phppHotMinTemp
        {
            get { return _phppHotMinTemp; }
            set
            {
                // Clamps to 12..32; the default is 24.
                int v = Math.Max(Math.Min(value, 32), 12);
                if (v == _phppHotMinTemp)
                    return;
                _phppHotMinTemp = v;
                if (value != 24)
                    defaults = false;
                OnPropertyChanged("phppHotMinTemp");
            }
        }

        public int phppHotNightOuterTemp
        {
            get { return _phppHotNightOuterTemp; }
            set
            {
                // Clamps to 10..25; the default is 21.
                int v = Math.Max(Math.Min(value, 25), 10);
                if (v == _phppHotNightOuterTemp)
                    return;
                _phppHotNightOuterTemp = v;
                if (value != 21)
                    defaults = false;
                OnPropertyChanged("phppHotNightOuterTemp");
            }
        }
        public int phppHotNightHumidity
        {
            get { return _phppHotNightHumidity; }
            set
            {
                // Same 10..25 clamp as the hot night outer temperature, with a default of 14.
                int v = Math.Max(Math.Min(value, 25), 10);
                if (v == _phppHotNightHumidity)
                    return;
                _phppHotNightHumidity = v;
                if (value != 14)
                    defaults = false;
                OnPropertyChanged("phppHotNightHumidity");
            }
        }
        #endregion
        #endregion
        #region Menu items
        /// <summary>
        /// Defaults to false. While true, setters still store values and clear defaults but raise
        /// no PropertyChanged.
        /// </summary>
        public bool suspendPropertyChanges { get; set; }
        #endregion
        /// <summary>
        /// Sets fields directly rather than through the setters, so construction raises no events
        /// and leaves defaults true.
        /// </summary>
        public DataSettings()
        {
            this._temperatureTimeperiod = TemperatureTimeperiods.YEARLY;
            this._globalRadiationTimeperiod = GlobalRadiationTimeperiods.YEARLY;
            this._horizonCorrection = Horizoncorrections.HorizonEnabled;
        }
        /// <summary>
        /// Gets the id part of the currently selected output format (outputFormat_0 => 0)
        /// </summary>
        /// <returns>id or 1 if the format has no id part</returns>
        public int GetOutputFormatID()
        {
            // Fallback when the name does not split into exactly two parts: "outputFormat" or
            // "a_b_c" both give 1.
            int id = 1;
            var split = outputFormat.Split('_');
            if (split.Length == 2)
            {
                // Convert.ToInt16 throws FormatException for a non-numeric suffix and
                // OverflowException outside -32768..32767. "outputFormat_5" gives 5.
                id = System.Convert.ToInt16(split[1]);
            }
            return id;
        }

        /// <summary>
        /// Sets the output format accordingly:
        /// id = 0 => outputFormat_0 
        /// </summary>
        /// <param name="id">id of the output format</param>
        public void SetOutputFormatByID(int id)
        {
            // Goes through the outputFormat setter, so listeners are notified. An id of 3 gives
            // "outputFormat_3", which GetOutputFormatID reads back as 3.
            outputFormat = string.Format("outputFormat_{0}", id);
        }

        /// <summary>
        /// Gets the Year defining the main radiation data to be used
        /// This depends on several settings:
        ///     1. processing by periods: the year is derived from the selected future period
        ///     2. imported data: The year defined by the user there
        ///     
        /// </summary>
        /// <param name="location">Loction, used to determine processing type</param>
        /// <returns>Main radiation year</returns>
        public int GetYear(Location location)
        {
            // Fallback year when neither the period rule nor the import rules apply.
            int year = 2005;
            if (this.radiationTimeperiod == GlobalRadiationTimeperiods.PERIODS)
                year = 2010 + 10 * (int)this.futurePeriod;
            // Only the import branch dereferences location and location.Data, so location may be
            // null for other data sources but not for IMPORT.
            if (this.DataSource == DataSource.IMPORT)
            {
                // The year from an import file, applied next, takes precedence over the
                // ImportedData year when a file path is set. Either import rule also overrides a
                // period-derived year.
                if (location.Data.ImportedData != null && location.Data.ImportedData.Year != null)
                    year = location.Data.ImportedData.Year.Value;
                if (!string.IsNullOrWhiteSpace(location.Data.ImportDataFile))
                    year = location.Data.ImportDataFileYear;
            }
            return year;
        }

        /// <summary>
        /// Gets the currently selected output format. If the Id is 5 (CUSTOM) then the extension defines by the user
        /// is taken.
        /// </summary>
        /// <param name="allFormats">All formats, that are currently available</param>
        /// <returns>Selected output format</returns>
        public SystemOutputFormat GetOutputFormat(List<SystemOutputFormat> allFormats)
        {
            // The id comes from the outputFormat string, so a malformed value throws here before
            // any lookup.
            int id = this.GetOutputFormatID();
            SystemOutputFormat format = OutputFormatsHelper.GetOutputFormatByID(id);
            // Only the custom format id takes the user's extension; if customOutputformat is null,
            // the looked-up format's own extension is kept.
            if (id == OutputFormatsHelper.IDForCustomOutputFormats && this.customOutputformat != null)
                format.Extension = this.customOutputformat.Extension;
            return format;
        }

        /// <summary>
        /// Not all radiation models support minute output.
        /// This method determines, if the currently selected radiation model does
        /// </summary>
        /// <returns>true if the selected model supports minute output</returns>
        public bool CurrentlySelectedRadiationModelSupportsMinuteOutput()
        {
            // Returns true only for the three DIRECT_ models checked here; every other value,
            // including the initial DIFFUSE_HYBRID, returns false.
            if (this.radiationModel == RadiationModels.DIRECT_MUELLER_ET_AL)
                return true;
            if (this.radiationModel == RadiationModels.DIRECT_PEETERS_ET_AL)
                return true;
            if (this.radiationModel == RadiationModels.DIRECT_ENGERER_ET_AL)
                return true;
            return false;
        }
    }
}
