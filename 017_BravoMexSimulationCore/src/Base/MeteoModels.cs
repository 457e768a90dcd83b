using System;

namespace BravoMex.Simulation.Core
{
    /// <summary>Sun position at one moment; angles in radians, azimuth 0 = south, west positive.</summary>
    public struct Sunposition
    {
        public double Elevation;
        public double Azimuth;
        /// <summary>Extraterrestrial irradiance on a plane normal to the sun, W/m².</summary>
        public double ExtraterrestricIrradiance;
    }

    /// <summary>
    /// Sun positions of the year, indexed by the second of the (non-leap) year at which a step
    /// starts; each is computed when asked for, at the middle of the current step, which the
    /// step's mean irradiance belongs to (an hour 12:00-13:00 takes the sun of 12:30).
    /// </summary>
    public class SunpositionSeries
    {
        private readonly LocationInfo location;
        private readonly SimulationInfo info;

        internal SunpositionSeries(LocationInfo location, SimulationInfo info)
        {
            this.location = location;
            this.info = info;
        }

        public Sunposition this[int secondOfYear] => MeteoSunpositionModel.Calculate(location, secondOfYear + (int)(info.StepSize / 2));
    }

    /// <summary>
    /// Sun position model. The position follows the textbook series of Spencer (1971) for the
    /// declination and the equation of time, with the location's time zone (hours) and longitude
    /// (degrees east) giving the solar time; the times are standard (local winter) times.
    /// </summary>
    public class MeteoSunpositionModel
    {
        public const string ModelPSA = "PSA";
        private const double SolarConstant = 1367.0;

        private readonly string model;

        public MeteoSunpositionModel(string model) { this.model = model; }

        public SunpositionSeries Sunpositions { get; private set; }

        public void Initialize(SimulationInfo info, LocationInfo location)
        {
            Sunpositions = new SunpositionSeries(location, info);
        }

        internal static Sunposition Calculate(LocationInfo location, int secondOfYear)
        {
            secondOfYear %= 31536000;
            double dayAngle = 2 * Math.PI * Math.Floor(secondOfYear / 86400.0) / 365.0;
            double declination = 0.006918 - 0.399912 * Math.Cos(dayAngle) + 0.070257 * Math.Sin(dayAngle)
                - 0.006758 * Math.Cos(2 * dayAngle) + 0.000907 * Math.Sin(2 * dayAngle)
                - 0.002697 * Math.Cos(3 * dayAngle) + 0.00148 * Math.Sin(3 * dayAngle);
            double equationOfTimeMinutes = 229.18 * (0.000075 + 0.001868 * Math.Cos(dayAngle) - 0.032077 * Math.Sin(dayAngle)
                - 0.014615 * Math.Cos(2 * dayAngle) - 0.040849 * Math.Sin(2 * dayAngle));
            double clockHours = (secondOfYear % 86400) / 3600.0;
            double solarHours = clockHours + (location.Longitude - 15.0 * location.Timezone) / 15.0 + equationOfTimeMinutes / 60.0;
            double hourAngle = (solarHours - 12.0) * 15.0 * Math.PI / 180.0;
            double latitude = location.Latitude * Math.PI / 180.0;

            double sinElevation = Math.Sin(latitude) * Math.Sin(declination) + Math.Cos(latitude) * Math.Cos(declination) * Math.Cos(hourAngle);
            double elevation = Math.Asin(Math.Max(-1, Math.Min(1, sinElevation)));
            // Azimuth from south, positive towards west (afternoon).
            double azimuth = Math.Atan2(Math.Sin(hourAngle),
                Math.Cos(hourAngle) * Math.Sin(latitude) - Math.Tan(declination) * Math.Cos(latitude));

            return new Sunposition
            {
                Elevation = elevation,
                Azimuth = azimuth,
                ExtraterrestricIrradiance = SolarConstant * (1.00011 + 0.034221 * Math.Cos(dayAngle) + 0.00128 * Math.Sin(dayAngle)
                    + 0.000719 * Math.Cos(2 * dayAngle) + 0.000077 * Math.Sin(2 * dayAngle)),
            };
        }
    }

    /// <summary>
    /// Clear-sky global irradiance after Daneshyar: beam 950.2·(1 − e^(−0.075·(90° − θz))) and
    /// diffuse 14.29 + 21.04·(π/2 − θz), θz the zenith angle.
    /// </summary>
    public class MeteoClearSkyModel
    {
        public const string ModelDaneshyar = "Daneshyar";

        public MeteoClearSkyModel(string model) { }

        public double GetClearSkyIrradiance(double sinElevation, double extraterrestricIrradiance)
        {
            if (sinElevation <= 0) return 0;
            double elevation = Math.Asin(Math.Min(1, sinElevation));
            double beamNormal = 950.2 * (1 - Math.Exp(-0.075 * elevation * 180 / Math.PI));
            double diffuse = 14.29 + 21.04 * elevation;
            return beamNormal * sinElevation + diffuse;
        }
    }

    /// <summary>
    /// Diffuse fraction of the global irradiance after Reindl et al. (1990), from the clearness
    /// index kt (global against extraterrestrial horizontal irradiance) and the sun's elevation.
    /// </summary>
    public class MeteoDiffuseModel
    {
        public const string ModelReindl1990 = "Reindl1990";

        private SunpositionSeries sunpositions;

        public MeteoDiffuseModel(string model) { }

        public void Initialize(SimulationInfo info, double[] irradiance, LocationInfo location, SunpositionSeries sunpositions)
        {
            this.sunpositions = sunpositions;
        }

        public double GetDiffuseFraction(double sinElevation, double irradiance, double clearSkyIndex, int secondOfYear)
        {
            double kt = irradiance / (sunpositions[secondOfYear].ExtraterrestricIrradiance * sinElevation);
            double fraction;
            if (kt <= 0.3)
                fraction = Math.Min(1.0, 1.02 - 0.254 * kt + 0.0123 * sinElevation);
            else if (kt < 0.78)
                fraction = Math.Max(0.1, Math.Min(0.97, 1.4 - 1.749 * kt + 0.177 * sinElevation));
            else
                fraction = Math.Max(0.1, 0.486 * kt - 0.182 * sinElevation);
            return fraction;
        }
    }

    public class MeteoTranspositionModelInput
    {
        public double ElevationSun, AzimuthSun, ElevationModule, AzimuthModule, Albedo;
        public double IrradianceClearSky, IrradianceDiffuse, IrradianceDirect, CosineOfAngleOfIncident;
    }

    public class MeteoTranspositionModelOutput
    {
        public double IrradianceGlobalTilted, IrradianceAnisotropicTilted, IrradianceIsotropicTilted;
        public double IrradianceDirectTilted, IrradianceDiffuseTilted, IrradianceGroundReflectedTilted;
    }

    /// <summary>
    /// Irradiance on the module plane. ElevationModule is the module's tilt against the horizontal,
    /// AzimuthModule its orientation (radians, 0 = south). "Isotropic" treats the sky diffuse as
    /// uniform; "Hay" (Hay–Davies) adds a circumsolar part weighted by the anisotropy index, here
    /// the beam irradiance against the clear-sky irradiance. The anisotropic output is beam plus
    /// circumsolar, the isotropic output sky plus ground; both add up to the global value.
    /// </summary>
    public class MeteoTranspositionModel
    {
        public const string ModelHay = "Hay";
        public const string ModelIsotropic = "Isotropic";

        private readonly string model;

        public MeteoTranspositionModel(string model) { this.model = model; }

        public static double CosineOfIncidence(double elevationSun, double azimuthSun, double tilt, double azimuthModule)
        {
            return Math.Sin(elevationSun) * Math.Cos(tilt) + Math.Cos(elevationSun) * Math.Sin(tilt) * Math.Cos(azimuthSun - azimuthModule);
        }

        public MeteoTranspositionModelOutput GetIrradianceOnTiltedSurface(MeteoTranspositionModelInput input)
        {
            double tilt = input.ElevationModule;
            double sinElevation = Math.Sin(input.ElevationSun);
            double cosIncidence = Math.Max(0, CosineOfIncidence(input.ElevationSun, input.AzimuthSun, tilt, input.AzimuthModule));
            // Ratio of beam on the plane to beam on the horizontal; low sun is capped to keep it finite.
            double rb = sinElevation > 0.01 ? cosIncidence / sinElevation : 0;
            double anisotropyIndex = model == ModelHay && input.IrradianceClearSky > 0
                ? Math.Min(1, input.IrradianceDirect / input.IrradianceClearSky) : 0;

            double direct = input.IrradianceDirect * rb;
            double circumsolar = input.IrradianceDiffuse * anisotropyIndex * rb;
            double skyIsotropic = input.IrradianceDiffuse * (1 - anisotropyIndex) * (1 + Math.Cos(tilt)) / 2;
            double ground = (input.IrradianceDirect + input.IrradianceDiffuse) * input.Albedo * (1 - Math.Cos(tilt)) / 2;

            return new MeteoTranspositionModelOutput
            {
                IrradianceDirectTilted = direct,
                IrradianceDiffuseTilted = circumsolar + skyIsotropic,
                IrradianceGroundReflectedTilted = ground,
                IrradianceAnisotropicTilted = direct + circumsolar,
                IrradianceIsotropicTilted = skyIsotropic + ground,
                IrradianceGlobalTilted = direct + circumsolar + skyIsotropic + ground,
            };
        }
    }

    public class MeteoShadowModelInput
    {
        public double IrradianceAnisotropic, IrradianceIsotropic, SunAzimut, SunElevation;
    }

    public class MeteoShadowModelOutput
    {
        public double IrradianceAnisotropic, IrradianceIsotropic;
    }

    /// <summary>
    /// Shading of the module plane: "None"; "Percentage" takes the same share off both parts;
    /// "Horizon" takes the beam-like part away while the sun stands below the horizon line
    /// (elevations over azimuths, radians, linear between the points).
    /// </summary>
    public class MeteoShadowModel
    {
        public const string ModelNone = "None";
        public const string ModelPercentage = "Percentage";
        public const string ModelHorizon = "Horizon";

        private readonly string model;
        private readonly double percentage;
        private readonly double[] horizonAzimuth;
        private readonly double[] horizonElevation;

        public MeteoShadowModel(string model, double percentage, double[] horizonAzimuth, double[] horizonElevation)
        {
            this.model = model;
            this.percentage = percentage;
            this.horizonAzimuth = horizonAzimuth;
            this.horizonElevation = horizonElevation;
        }

        public void Initialize(double elevationModule, double azimuthModule) { }

        public MeteoShadowModelOutput GetShadowing(MeteoShadowModelInput input)
        {
            var output = new MeteoShadowModelOutput { IrradianceAnisotropic = input.IrradianceAnisotropic, IrradianceIsotropic = input.IrradianceIsotropic };
            if (model == ModelPercentage)
            {
                output.IrradianceAnisotropic *= 1 - percentage;
                output.IrradianceIsotropic *= 1 - percentage;
            }
            else if (model == ModelHorizon && horizonAzimuth.Length > 0 && input.SunElevation < HorizonAt(input.SunAzimut))
            {
                output.IrradianceAnisotropic = 0;
            }
            return output;
        }

        private double HorizonAt(double azimuth)
        {
            int n = horizonAzimuth.Length;
            if (azimuth <= horizonAzimuth[0]) return horizonElevation[0];
            for (int i = 1; i < n; i++)
            {
                if (azimuth <= horizonAzimuth[i])
                {
                    double share = (azimuth - horizonAzimuth[i - 1]) / (horizonAzimuth[i] - horizonAzimuth[i - 1]);
                    return horizonElevation[i - 1] + share * (horizonElevation[i] - horizonElevation[i - 1]);
                }
            }
            return horizonElevation[n - 1];
        }
    }

    public class MeteoReflexionModelInput
    {
        public double IrradianceAnisotropic, IrradianceIsotropic, ReflectionCoefficientAt50Degrees, CosineOfAngleOfIncident, B0;
    }

    public class MeteoReflectionModelOutput
    {
        public double IrradianceAnisotropicTiltedAfterReflection, IrradianceIsotropicTiltedAfterReflection, IrradianceGlobalTiltedAfterReflection;
    }

    /// <summary>
    /// Reflection at the module glass: "None", or "ASHRAE" with k(AOI) = 1 − b0·(1/cos AOI − 1)
    /// for the beam-like part and k at 60° for the isotropic part.
    /// </summary>
    public class MeteoReflexionModel
    {
        public const string ModelNone = "None";
        public const string ModelAshrae = "ASHRAE";

        private readonly string model;

        public MeteoReflexionModel(string model) { this.model = model; }

        public MeteoReflectionModelOutput GetReflection(MeteoReflexionModelInput input)
        {
            double kBeam = 1, kDiffuse = 1;
            if (model == ModelAshrae)
            {
                kBeam = input.CosineOfAngleOfIncident > 0 ? Math.Max(0, 1 - input.B0 * (1 / input.CosineOfAngleOfIncident - 1)) : 0;
                kDiffuse = Math.Max(0, 1 - input.B0);
            }
            double anisotropic = input.IrradianceAnisotropic * kBeam;
            double isotropic = input.IrradianceIsotropic * kDiffuse;
            return new MeteoReflectionModelOutput
            {
                IrradianceAnisotropicTiltedAfterReflection = anisotropic,
                IrradianceIsotropicTiltedAfterReflection = isotropic,
                IrradianceGlobalTiltedAfterReflection = anisotropic + isotropic,
            };
        }
    }

    public class MeteoBacksideIrradianceModelInput
    {
        public double Albedo, ElevationSun, AzimuthSun, ElevationModule, AzimuthModule, B0;
        public double HeightFromGroundOfMountingStructure, IrradianceAnisotropic, IrradianceIsotropic, IrradianceClearSky;
        public double WidthOfMountingStructure, RowDistanceOfMountingStructure, ShadingByMountingStructure;
        public MeteoTranspositionModel MeteoTranspositionModel;
    }

    public class MeteoBacksideIrradianceModelOutput
    {
        public double IrradianceBacksideTotal, IrradianceBacksideFromGround, IrradianceBacksideFromModule, IrradianceBacksideFromSky;
    }

    /// <summary>
    /// Rear-side irradiance of bifacial modules: "None", or "ViewFactor": the rear side sees the
    /// ground (albedo times horizontal global) with (1 + cos tilt)/2 and the sky diffuse with
    /// (1 − cos tilt)/2, less the share shaded by the mounting structure.
    /// </summary>
    public class MeteoBacksideIrradianceModel
    {
        public const string ModelNone = "None";
        public const string ModelViewFactor = "ViewFactor";

        private readonly string model;

        public MeteoBacksideIrradianceModel(string model) { this.model = model; }

        public MeteoBacksideIrradianceModelOutput GetBacksideIrradiance(MeteoBacksideIrradianceModelInput input)
        {
            var output = new MeteoBacksideIrradianceModelOutput();
            if (model != ModelViewFactor) return output;
            double unshaded = 1 - input.ShadingByMountingStructure;
            double cosTilt = Math.Cos(input.ElevationModule);
            output.IrradianceBacksideFromGround = (input.IrradianceAnisotropic + input.IrradianceIsotropic) * input.Albedo * (1 + cosTilt) / 2 * unshaded;
            output.IrradianceBacksideFromSky = input.IrradianceIsotropic * (1 - cosTilt) / 2 * unshaded;
            output.IrradianceBacksideTotal = output.IrradianceBacksideFromGround + output.IrradianceBacksideFromSky;
            return output;
        }
    }
}
