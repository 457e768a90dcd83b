/*
 * Turns yearly tables of temperature and global irradiance into per-step weather outputs for a
 * simulation component. Initialise works out each table's sample interval from its length over a
 * 365-day year and builds the site location and the sun-position, clear-sky and diffuse models. It
 * must run before SimulateTimeStep, which reads those fields. Each step maps simulation time onto
 * a second of the year, looks up the samples and the sun position, and splits irradiance after
 * spectral losses into diffuse and direct parts. When global irradiance is not positive, the
 * outputs derived from it are zeroed instead.
 */
using System;
using System.Linq;
using BravoMex.Datatypes;
using BravoMex.Infrastructure;
using BravoMex.Simulation;

namespace BravoMex.Simulation.Core
{
    /// <summary>
    /// Parameters and ports are registered in the constructor, the model objects are built in
    /// Initialise, and outputs are written through NewValue on each port once per step.
    /// </summary>
    public class MeteoBlock : Component
    {
        /// <summary>
        /// Yearly sample tables whose lengths set the sampling interval; a table of 8760 values
        /// gives 31536000 / 8760 = 3600 seconds per entry.
        /// </summary>
        public ParameterArray<double> Temperature;
        public ParameterArray<double> Irradiance;
        public Parameter<double> SpectralLosses;
        public Parameter<string> SunpositionModel;
        public Parameter<string> ClearSkyModel;
        public Parameter<string> DiffuseModel;
        public Parameter<double> Latitude;
        public Parameter<double> Longitude;
        public Parameter<double> Timezone;
        public Parameter<double> Height;

        public AveragePort ElevationSunOut;
        public AveragePort AzimuthSunOut;
        public AveragePort IrradianceExtraterrestricOut;
        public AveragePort TemperatureOut;
        public AveragePort IrradianceGlobalOut;
        public AveragePort IrradianceClearSkyOut;
        public AveragePort IrradianceAfterSpectralLossesOut;
        public AveragePort IrradianceDiffuseOut;
        public AveragePort IrradianceDirectOut;
        public SumPort IrradiationGlobalOut;
        public SumPort IrradiationDiffuseOut;
        public StateVariable<int> CurrentIndex;

        /// <summary>
        /// Seconds covered by one table entry; intervalSeconds is the finer of the two and caps the
        /// step size.
        /// </summary>
        private int intervalSecondsTemperature;
        private int intervalSecondsIrradiance;
        private int intervalSeconds;
        private LocationInfo location;
        private MeteoSunpositionModel sun;
        private MeteoClearSkyModel clear;
        private MeteoDiffuseModel diffuse;

        /// <summary>
        /// Only registers parameters, the state variable and the output ports with their names and
        /// contexts; SpectralLosses defaults to 0.01 and each model selector defaults to a constant
        /// from its model class.
        /// </summary>
        public MeteoBlock(string name, SimulationInfo info) : base(name, info)
        {
            Temperature = new ParameterArray<double>(this, "Temperatur", Contexts.Temperature);
            Irradiance = new ParameterArray<double>(this, "Strahlung", Contexts.Radiation);
            Latitude = new Parameter<double>(this, "Latitude", Contexts.Angle);
            Longitude = new Parameter<double>(this, "Longitude", Contexts.Angle);
            Timezone = new Parameter<double>(this, "Timezone", Contexts.Time);
            Height = new Parameter<double>(this, "Height", Contexts.Distance);
            SpectralLosses = new Parameter<double>(this, "SpectralLosses", Contexts.Factor0To1, 0.01);
            SunpositionModel = new Parameter<string>(this, "SunpositionModel", Contexts.IndikatorString, MeteoSunpositionModel.ModelPSA);
            ClearSkyModel = new Parameter<string>(this, "ClearSkyModel", Contexts.IndikatorString, MeteoClearSkyModel.ModelDaneshyar);
            this.DiffuseModel = new Parameter<string>(this, "DiffuseModel", Contexts.IndikatorString, MeteoDiffuseModel.ModelReindl1990);
            CurrentIndex = new StateVariable<int>(this, "currentIndex", info);

            IrradianceExtraterrestricOut = new AveragePort(this, "IrradianceExtraterrestric", info, Contexts.Radiation, PortClassification.Output);
            ElevationSunOut = new AveragePort(this, "ElevationSun", info, Contexts.Angle, PortClassification.Output);
            AzimuthSunOut = new AveragePort(this, "AzimuthSun", info, Contexts.Angle, PortClassification.Output);
            TemperatureOut = new AveragePort(this, "Temperature", info, Contexts.Temperature, PortClassification.Output);
            IrradianceGlobalOut = new AveragePort(this, "IrradianceGlobal", info, Contexts.Radiation, PortClassification.Output);
            IrradianceClearSkyOut = new AveragePort(this, "IrradianceClearSky", info, Contexts.Radiation, PortClassification.Output);
            IrradianceAfterSpectralLossesOut = new AveragePort(this, "IrradianceAfterSpectralLosses", info, Contexts.Radiation, PortClassification.Output);
            IrradianceDirectOut = new AveragePort(this, "IrradianceDirect", info, Contexts.Radiation, PortClassification.Output);
            IrradianceDiffuseOut = new AveragePort(this, "IrradianceDiffuse", info, Contexts.Radiation, PortClassification.Output);
            IrradiationGlobalOut = new SumPort(this, "EnergyGlobal", info, Contexts.RadiationEnergy, PortClassification.Output);
            IrradiationDiffuseOut = new SumPort(this, "EnergyDiffuse", info, Contexts.RadiationEnergy, PortClassification.Output);
        }

        public override void Initialise()
        {
            base.Initialise();
            // Integer division, so the table must not be empty, and a length that does not divide
            // the year evenly is truncated: 1000 entries give 31536 seconds.
            intervalSecondsTemperature = (31536000 / Temperature.Value.Length);
            intervalSecondsIrradiance = (31536000 / Irradiance.Value.Length);
            intervalSeconds = Math.Min(intervalSecondsIrradiance, intervalSecondsTemperature);

            // The cast applies to StartTime before the division, so the start time in seconds is
            // truncated and then divided into whole minutes: 5400.7 gives 90.
            CurrentIndex.Value = (int)info.StartTime / 60;

            location = new LocationInfo
            {
                Latitude = Latitude.Value,
                Longitude = Longitude.Value,
                Timezone = Timezone.Value,
                Height = Height.Value,
            };

            // The sun model is initialised before the diffuse model because the diffuse model is
            // handed its Sunpositions table.
            sun = new MeteoSunpositionModel(SunpositionModel.Value);
            sun.Initialize(info, location);

            clear = new MeteoClearSkyModel(this.ClearSkyModel.Value);

            diffuse = new MeteoDiffuseModel(this.DiffuseModel.Value);
            diffuse.Initialize(info, Irradiance.Value, location, sun.Sunpositions);
        }



        public override SimulationStatus SimulateTimeStep(ref double? requestedStepSize, ref double? requestedNextStepSize)
        {
            // A step longer than the finest table interval is refused, and the caller is asked to
            // retry with that interval so that no step skips a sample; at negative simulation
            // times this check is not applied.
            if (info.StepSize > intervalSeconds && info.SimulationTime >= 0)
            {
                requestedStepSize = intervalSeconds;
                return SimulationStatus.RequestTimeStepReduction;
            }

            // Wraps simulation time in both directions: 31539600 gives 3600, and -3600 stays -3600
            // after the remainder, then becomes 31532400 once a year is added.
            int secondsInYear = (int)(info.SimulationTime % 31536000);
            if (secondsInYear < 0) secondsInYear += 31536000;

            // Get current temperature and set output
            int indexTemperature = secondsInYear / intervalSecondsTemperature;
            // Get current irradiance and set output
            int indexIrradiance = secondsInYear / intervalSecondsIrradiance;

            // With 3600-second samples, second 7200 reads entry 2; the two tables may use
            // different intervals and so different indices.
            double temperature = Temperature.Value[indexTemperature];
            double irradianceGlobal = Irradiance.Value[indexIrradiance];
            this.IrradianceGlobalOut.NewValue = irradianceGlobal;
            this.TemperatureOut.NewValue = temperature;

            // Get current sunpositioin and set output
            double elevation = sun.Sunpositions[secondsInYear].Elevation;
            double azimuth = sun.Sunpositions[secondsInYear].Azimuth;
            // Sunpositions is indexed by the second of the year itself, and the elevation is
            // passed to Math.Sin, so it is in radians.
            double sinElevation = Math.Sin(elevation);
            this.ElevationSunOut.NewValue = elevation;
            this.AzimuthSunOut.NewValue = azimuth;
            // Night or empty data: elevation, azimuth, temperature and global irradiance are
            // already written, and setEverythingToZero zeroes every other output for this step.
            if (irradianceGlobal <= 0)
                return setEverythingToZero();
            // Written after the night test only: setEverythingToZero writes it too, and a second
            // write in one step is refused by the connection.
            this.IrradiationGlobalOut.NewValue = irradianceGlobal * info.StepSize;

            // With the default loss of 0.01, a global irradiance of 1000 becomes 990.
            double irradianceAfterLosses = irradianceGlobal * (1 - SpectralLosses.Value);
            this.IrradianceAfterSpectralLossesOut.NewValue = irradianceAfterLosses;

            double Hzero = sun.Sunpositions[secondsInYear].ExtraterrestricIrradiance;
            this.IrradianceExtraterrestricOut.NewValue = Hzero;
            double ghiclear = clear.GetClearSkyIrradiance(sinElevation, Hzero);
            this.IrradianceClearSkyOut.NewValue = ghiclear;
            // Ratio of measured to clear-sky global irradiance, taken before the spectral losses
            // are applied.
            double k = irradianceGlobal / ghiclear;
            // Below a sine of 0.08, about 4.6 degrees of elevation, the fraction is fixed at 1
            // without calling the diffuse model; otherwise GetDiffuseFraction receives the
            // after-loss irradiance, the ratio k and the second of the year.
            double beamFraction = (sinElevation < 0.08) ? 1 : diffuse.GetDiffuseFraction(sinElevation, irradianceAfterLosses, k, secondsInYear);
            // The product feeds the diffuse outputs: 990 with a fraction of 0.3 gives 297 diffuse
            // and leaves 693 for direct, while a fraction of 1 leaves no direct part.
            double irradianceBeamW = beamFraction * irradianceAfterLosses;
            this.IrradianceDiffuseOut.NewValue = irradianceBeamW;
            // Energy over the step is the irradiance times the step length in seconds, so 297 over
            // 600 seconds gives 178200.
            this.IrradiationDiffuseOut.NewValue = irradianceBeamW * info.StepSize;

            // Direct and diffuse together add up to the after-loss irradiance.
            double irradianceDirect = irradianceAfterLosses - irradianceBeamW;
            this.IrradianceDirectOut.NewValue = irradianceDirect;
            return SimulationStatus.Success;
        }

        /// <summary>
        /// Writes zero to each output the caller has not yet written this step; elevation, azimuth,
        /// temperature and global irradiance keep the values just set. Returns Success, so a night
        /// step is not treated as a failure.
        /// </summary>
        private SimulationStatus setEverythingToZero()
        {
            this.IrradianceExtraterrestricOut.NewValue = 0;
            this.IrradianceClearSkyOut.NewValue = 0;
            this.IrradianceAfterSpectralLossesOut.NewValue = 0;
            this.IrradianceDiffuseOut.NewValue = 0;
            this.IrradianceDirectOut.NewValue = 0;
            this.IrradiationGlobalOut.NewValue = 0;
            this.IrradiationDiffuseOut.NewValue = 0;
            return SimulationStatus.Success;
        }
    }
}
