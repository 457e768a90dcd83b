/*
 * Turns a Location and the user's DataSettings into one CalculationSettings object, runs the meteo
 * DLL calculation and writes its output files. Calculate fills the settings in a fixed order in
 * which later steps override earlier ones (data source, tilt model, output format). It stores the
 * result on the location and derives sunrise and sunset times from it. SaveOutput reads that
 * stored result, so Calculate must run first for a location. CalculateAndSaveTenTimes repeats both
 * steps with ten random seeds, and PrepareCustomFormatFile rewrites a custom .muf file or falls
 * back to the standard format.
 */
using DllAccess;
using Meteonorm.Helpers.Misc;
using Meteonorm.Models.Importers;
using DORLATRA.Shared.Logging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace Meteonorm.Models
{
    /// <summary>
    ///     Wrapper for the meteo DLL function calls
    /// </summary>
    public static class Dlllayer
    {
        /// <summary>
        /// Brings the data from the given location (the UI) into the format required by the meteo DLL "SAU" function
        /// and calls it. The result is kept inside <see cref="Location"/>.
        /// </summary>
        public static void Calculate(Location myLocation, DataSettings settings, bool multipleLocationsInQueue,
            ObservableCollection<OutputformatParameter> allCustomFormatsParameters, IEnumerable<AeronetStation> aeronetStations)
        {
            var parameters = new CalculationSettings();

            // Fill the needed parameters

            parameters.LocationType = myLocation.type;
            parameters.WMO = myLocation.GetWmoAsInt();
            var dry = myLocation as LocationDesignReferenceYear;
            // DRY locations need a numeric id and a path to their data file; every other type
            // sends 0 and an empty path.
            parameters.DRYID = dry == null ? 0 : int.Parse(dry.id);
            parameters.DRYFilePath = dry == null ? "" : DryFileAccess.PathToDryFile(dry);
            parameters.LocationName = myLocation.name;
            parameters.Latitude = (float)myLocation.Coordinates.Latitude;
            parameters.Longitude = (float)myLocation.Coordinates.Longitude;
            parameters.Altitude = (float)myLocation.Coordinates.Altitude.AsNonNullable();
            parameters.Timezone = (float)myLocation.timezone;
            parameters.Timereference = (int)myLocation.timereference;
            parameters.Situation = myLocation.situation;
            parameters.HasUrbanHeat = myLocation.HasUrbanHeat;

            // For non-DRY locations, each measurement period comes from the selected time period.
            // That is the location's own date range when it has one, otherwise the period's
            // description, or the future period's description. Periods not listed here leave the
            // field at its default.
            if (myLocation.type != LocationTypes.DRY)
            {
                switch (settings.radiationTimeperiod)
                {
                    case GlobalRadiationTimeperiods.MeteoNormCurrentDateRangeSetting:
                        parameters.MeasurementPeriodGlobalRadiation = myLocation.GlobalRadiationPeriodOneDateRange
                                                                        ?? Attributes.Description(settings.radiationTimeperiod);
                        break;
                    case GlobalRadiationTimeperiods.MeteoNormAlternateDateRangeSetting:
                        parameters.MeasurementPeriodGlobalRadiation = myLocation.GlobalRadiationPeriodTwoDateRange
                                                                        ?? Attributes.Description(settings.radiationTimeperiod);
                        break;
                    case GlobalRadiationTimeperiods.MeteonormFuture:
                        parameters.MeasurementPeriodGlobalRadiation = Attributes.Description(settings.futurePeriod);
                        break;
                };

                switch (settings.temperatureTimeperiod)
                {
                    case TemperatureTimeperiods.MeteoNormCurrentDateRangeSetting:
                        parameters.MeasurementPeriodTemperature = myLocation.TemperaturePeriodOneDateRange
                                                                    ?? Attributes.Description(settings.temperatureTimeperiod);
                        break;
                    case TemperatureTimeperiods.MeteoNormAlternateDateRangeSetting:
                        parameters.MeasurementPeriodTemperature = myLocation.TemperaturePeriodTwoDateRange
                                                                    ?? Attributes.Description(settings.temperatureTimeperiod);
                        break;
                    case TemperatureTimeperiods.MeteonormFuture:
                        parameters.MeasurementPeriodTemperature = Attributes.Description(settings.futurePeriod);
                        break;
                };
            }
            else
            {
                // NOTE: For a DRY file, this is actually the period the data was measured
                parameters.MeasurementPeriodGlobalRadiation = parameters.MeasurementPeriodTemperature = ((LocationDesignReferenceYear)myLocation).BaseDataRange;
            }

            // In a batch queue the location's own albedo settings are not used: albedo is fixed at
            // 0.2, and only PV-module locations keep their inclination and azimuth while all
            // others are computed as horizontal.
            if (multipleLocationsInQueue)
            {
                parameters.AlbedoType = AlbedoType.DefaultForGroundType;
                parameters.Albedo = 0.2f;
                // horizontally installation if not PV module
                if (myLocation.type == LocationTypes.PVModuleFixedInstallation)
                {
                    parameters.Inclination = (float)myLocation.Data.Inclination;
                    parameters.Azimuth = (float)myLocation.Data.Azimuth;
                }

                else
                {
                    parameters.Inclination = 0;
                    parameters.Azimuth = 0;
                }
            }
            else
            {
                parameters.AlbedoType = myLocation.Data.AlbedoType;
                parameters.Albedo = myLocation.Data.Albedo;
                parameters.Inclination = (float) myLocation.Data.Inclination;
                parameters.Azimuth = (float) myLocation.Data.Azimuth;
            }

            // Taken from settings here, but a PV module with monthly import data overrides it
            // further down.
            parameters.DataSource = settings.DataSource;

            // Reset all source-specific settings
            parameters.DataSourceSpecific = DataSourceSpecific.None;

            // The source-specific mode is decided in three steps that override each other. Monthly
            // import data sets MonthlyImportedData; a non-empty hourly import file then switches
            // to HourlyImportedData; finally, a PV module with monthly data forces BestSource with
            // MonthlyImportedData. Example: a PV module with both monthly data and an hourly file
            // ends with MonthlyImportedData.
            parameters.ImportPeriodStringLocalized = myLocation.Data.ImportDataPeriodStringLocalized;

            // Monthly Country Data
            if (myLocation.Data.ImportedData != null)
            {
                parameters.DataSourceSpecific = DataSourceSpecific.MonthlyImportedData;
                parameters.MonthlyImportedData = myLocation.Data.ImportedData.ConvertToMonthlyImportedData();
                parameters.MonthlyImportedDataQualityGh = myLocation.Data.ImportedData.RadiationDataQualityExact;
                parameters.MonthlyImportedDataQualityTa = myLocation.Data.ImportedData.TemperatureDataQualityExcact;
            }
            else
            {
                parameters.MonthlyImportedData = null;
            }

            // Hourly Country Data
            parameters.HourlyImportFilename = myLocation.Data.ImportDataFile;
            parameters.HourlyImportYear = myLocation.Data.ImportDataFileYear;
            parameters.HourlyImportMonth = myLocation.Data.ImportDataFileMonth;
            parameters.HourlyImportQualityGh = myLocation.Data.ImportDataFileGhQuality;
            parameters.HourlyImportQualityTa = myLocation.Data.ImportDataFileTaQuality;
            if (!string.IsNullOrEmpty(parameters.HourlyImportFilename))
            {
                parameters.DataSourceSpecific = DataSourceSpecific.HourlyImportedData;
                // The hourly file's monthly qualities replace any qualities set from monthly
                // import data.
                parameters.MonthlyImportedDataQualityGh = myLocation.Data.ImportDataFileGhQualityMonthly;
                parameters.MonthlyImportedDataQualityTa = myLocation.Data.ImportDataFileTaQualityMonthly;
            }


            // overriding the data source for batch processing
            if (myLocation.type == LocationTypes.PVModuleFixedInstallation && myLocation.Data.ImportedData != null)
            {
                parameters.DataSource = DataSource.BestSource;
                parameters.DataSourceSpecific = DataSourceSpecific.MonthlyImportedData;
            }

            parameters.HorizonType = myLocation.Data.HorizonType;
            parameters.HorizonFile = myLocation.Data.HorizonFile;

            // Turbidity must be prepared for this location and the AERONET stations before the
            // current value is read.
            myLocation.Data.PrepareTurbidity(myLocation, aeronetStations);
            parameters.Turbidity = myLocation.Data.GetCurrentTurbidity();
            parameters.TurbidityType = myLocation.Data.TurbidityType;
            parameters.TurbidityVariance = myLocation.Data.TurbidityVariance;
            parameters.HighHorizonCorrection = Horizoncorrections.None;
            if (myLocation.HasHighHorizon)
            {
                // Only locations with a high horizon get a correction: batch runs always use the
                // simple one, and single runs use the user's choice.
                parameters.HighHorizonCorrection = multipleLocationsInQueue ? Horizoncorrections.Simple : settings.horizonCorrection;
            }

            parameters.DataDirectory = Directories.DataDirectory;
            // DTM3 data is read from the same data directory.
            parameters.DTM3DataDirectory = Directories.DataDirectory;
            parameters.UserDirectory = Directories.UserDirectory;

            parameters.OutputDirectory = Directories.OutputDirectory;
            parameters.TemporaryDirectory = Directories.TempDirectory;

            parameters.TemperatureTimeperiod = settings.temperatureTimeperiod;
            parameters.GlobalRadiationTimeperiod = settings.radiationTimeperiod;
            parameters.FutureScenario = settings.futureScenario;
            parameters.FutureScenarioName = Attributes.Description(settings.futureScenario);
            parameters.FuturePeriod = settings.futurePeriod;
            parameters.Timesystem = settings.timesystem;
            parameters.TiltModel = settings.tiltModel;
            parameters.DiffuseRadiationModel = settings.diffuseRadiationModel;
            parameters.RadiationModel = settings.radiationModel;
            parameters.TemperatureModel = settings.temperatureModel;
            parameters.ClearSkyModel = settings.clearSkyModel;
            parameters.RandomSeed = settings.randomSeed;

            parameters.TemperatureExtremes = settings.temperatureExtreme;
            parameters.TemperatureExtremesSummer = settings.temperatureExtremeSummer;
            parameters.TemperatureExtremesWinter = settings.temperatureExtremeWinter;

            parameters.RadiationExtremes = settings.radiationExtreme;
            parameters.RadiationExtremesSummer = settings.radiationExtremeSummer;
            parameters.RadiationExtremesWinter = settings.radiationExtremeWinter;

            if (myLocation.type == LocationTypes.PVModuleFixedInstallation)
            {
                // Overrides the tilt model taken from settings above, so it must stay after that
                // assignment.
                parameters.TiltModel = myLocation.Data.BatchModeOverrideTiltModel;
            }

            parameters.OutputFormat = settings.GetOutputFormatID();

            // May be replaced by PrepareCustomFormatFile, which can also change OutputFormat.
            parameters.CustomOutputFormatFile = settings.customOutputformat?.Filename;

            PrepareCustomFormatFile(settings, parameters, allCustomFormatsParameters);
            parameters.PHPPColdDays = settings.phppColdDays;
            parameters.PHPPHotDays = settings.phppHotDays;
            parameters.PHPPColdOuterTemperature = settings.phppColdOuterTemp;
            parameters.PHPPColdInnerTemperature = settings.phppColdInnerTemp;
            parameters.PHPPHotMinimumTemperature = settings.phppHotMinTemp;
            parameters.PHPPColdHourAverage = settings.phppColdHourAverage;
            parameters.PHPPHotNightOuterTemperature = settings.phppHotNightOuterTemp;
            parameters.PHPPHotNightHumidity = settings.phppHotNightHumidity;
            parameters.CCMIndex = DllHelper.GetCCMIndex(settings);

            // The result is kept on the location, where SaveOutput later reads it. The daily
            // values, the hourly import year and the time zone then give the sunrise and sunset
            // table.
            var result = myLocation.CalculationResult = DLLAccess.Calculate(parameters);
            myLocation.SunriseSunsets = SunriseSunset.CreateYearFromLegacy(result.SAUDaily, parameters.HourlyImportYear, parameters.Timezone);
        }

        /// <summary>
        /// Runs ten calculations with seeds 1 to 10 and saves each one to its own file in the same
        /// folder; 'out.dat' becomes 'out-1.dat' through 'out-10.dat'. The suspend flag stays set
        /// for the whole loop, and randomSeed is left at the tenth seed afterwards.
        /// </summary>
        public static void CalculateAndSaveTenTimes(OutputDataTimeFormatCodes choice, string filename, Location myLocation, DataSettings settings, bool multipleLocationsInQueue, ObservableCollection<OutputformatParameter> customFormatsParameters, List<AeronetStation> aeronetStations)
        {
            // Wrap and modify NotifiyPropertyChange() for settigns to set a flag instead
            settings.suspendPropertyChanges = true;

            for (var i = 1; i <= 10; i++)
            {
                var f = Path.Combine(Path.GetDirectoryName(filename),
                    $"{Path.GetFileNameWithoutExtension(filename)}-{i}{Path.GetExtension(filename)}");
                // The seed is set before each calculation, so each file comes from its own seed.
                settings.randomSeed = (RandomSeeds)i;
                Calculate(myLocation, settings, multipleLocationsInQueue, customFormatsParameters, aeronetStations);
                SaveOutput(myLocation, choice, f);
            }

            settings.suspendPropertyChanges = false;
        }

        public static void SaveOutput(Location location, OutputDataTimeFormatCodes dataTime , string filename)
        {
            // Nothing is written for a location that has not been calculated.
            var result = location.CalculationResult;
            if (result == null)
                return;

            // Save horizon file if user imported horizon file
            if (Properties.Settings.Default.saveHorizonFile && location.Data.HasUserHorizon)
            {
                // The horizon is saved beside the output as '<output>.hor', and the location
                // records that path as its loaded horizon file.
                var horizonFile = filename + ".hor";
                location.Data.UnmodifiedLoadedHorizonFile = horizonFile;
                HorizonImporter.SaveToDisk(location.Data.FinalHorizonClean, horizonFile, HorizonImporter.HorizonFileFormat.HorFile);
            }

            // Output resolution and file name are set on the stored result's settings, so they
            // keep the values from the last save.
            result.CalculationSettings.OutputDataTime = dataTime;
            result.CalculationSettings.OutputFileName = filename;
            DLLAccess.Output(result);

            // Format ID 26 with hourly output also gets a converted copy at
            // '<output>.sw-simu.dat'.
            if (result.CalculationSettings.OutputFormat == 26 && dataTime == OutputDataTimeFormatCodes.HOURLY)
                Asc2SimuHelper.ConvertOutputForSWSimu(filename, $"{filename}.sw-simu.dat");
        }

        /// <summary>
        /// Acts only when the custom output format ID is selected. Load followed by Save replaces
        /// the in-memory format with the file's content and writes it back in the current layout,
        /// for example adding the extension field to a 13-field file. Any failure, or a missing
        /// format or file name, falls back to the standard format with no custom file.
        /// </summary>
        private static void PrepareCustomFormatFile(DataSettings settings, CalculationSettings calculationSettings, ObservableCollection<OutputformatParameter> allCustomFormatsParameters)
        {
            if (settings.GetOutputFormatID() != OutputFormatsHelper.IDForCustomOutputFormats)
                return;

            if (settings.customOutputformat != null && settings.customOutputformat.Filename != null)
            {
                calculationSettings.CustomOutputFormatFile = settings.customOutputformat.Filename;
                // Save the custom format to file (which equals the UI settings)
                try
                {
                    settings.customOutputformat.Load(allCustomFormatsParameters);
                    settings.customOutputformat.Save(allCustomFormatsParameters);
                }
                catch (Exception ex)
                {
                    // Fallback to standard format
                    Logger.Exception(ex);
                    calculationSettings.OutputFormat = OutputFormatsHelper.IDForStandardOutputFormat;
                    calculationSettings.CustomOutputFormatFile = "";
                }
            }
            else
            {
                calculationSettings.OutputFormat = OutputFormatsHelper.IDForStandardOutputFormat;
                calculationSettings.CustomOutputFormatFile = "";
            }
        }
    }
}
