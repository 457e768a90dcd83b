/*
 * Collects name constants in two classes: GlobalStrings, where each value is the same text as its
 * identifier, and Strings, where the values differ from the identifiers and contain spaces and
 * punctuation. All are const, so the compiler copies each value into every place that uses it.
 */
namespace BravoMex.Simulation.Core
{
    /// <summary>
    /// Names of ports, parameters and state variables shared by several components; each name is
    /// the key itself. Plant descriptions and loggings refer to the ports by these names.
    /// </summary>
    internal static class GlobalStrings
    {
        /// <summary>
        /// Values are case-sensitive texts; changing one changes the text every use carries, while
        /// renaming only the identifier changes no value.
        /// </summary>
        internal const string AktuellerIndex = "AktuellerIndex";
        internal const string Albedo = "Albedo";
        /// <summary>
        /// AzimuthModuleIn and AzimuthSunIn differ by one word, as do the two Elevation names
        /// below; a mix-up still compiles.
        /// </summary>
        internal const string AzimuthModuleIn = "AzimuthModuleIn";
        internal const string AzimuthSunIn = "AzimuthSunIn";
        internal const string BacksideIrradianceModel = "BacksideIrradianceModel";
        internal const string CosineOfAngleOfIncidenceIn = "CosineOfAngleOfIncidenceIn";
        /// <summary>
        /// Ends in Out like its neighbours but follows a different naming pattern; the value is
        /// kept exactly as written.
        /// </summary>
        internal const string EinstrahlungOut = "EinstrahlungOut";
        internal const string ElevationModuleIn = "ElevationModuleIn";
        internal const string ElevationSunIn = "ElevationSunIn";
        internal const string HeightFromGroundOfMountingStructure = "HeightFromGroundOfMountingStructure";
        internal const string HorizonAngleAzimuth = "HorizonAngleAzimuth";
        internal const string HorizonAngleElevation = "HorizonAngleElevation";
        /// <summary>
        /// The tilted Irradiance names come in families of plain, Shadowed and AfterReflexion for
        /// Anisotropic, Global and Isotropic; each suffix is part of the value, so all entries of a
        /// family are distinct.
        /// </summary>
        internal const string IrradianceAnisotropicTiltedAfterReflexionOut = "IrradianceAnisotropicTiltedAfterReflexionOut";
        internal const string IrradianceAnisotropicTiltedOut = "IrradianceAnisotropicTiltedOut";
        internal const string IrradianceAnisotropicTiltedShadowedOut = "IrradianceAnisotropicTiltedShadowedOut";
        internal const string IrradianceClearSkyIn = "IrradianceClearSkyIn";
        internal const string IrradianceDiffuseIn = "IrradianceDiffuseIn";
        internal const string IrradianceDiffuseTiltedOut = "IrradianceDiffuseTiltedOut";
        internal const string IrradianceDirectIn = "IrradianceDirectIn";
        internal const string IrradianceDirectTiltedOut = "IrradianceDirectTiltedOut";
        internal const string IrradianceGlobalTiltedAfterReflexionOut = "IrradianceGlobalTiltedAfterReflexionOut";
        internal const string IrradianceGlobalTiltedOut = "IrradianceGlobalTiltedOut";
        internal const string IrradianceGlobalTiltedShadowedOut = "IrradianceGlobalTiltedShadowedOut";
        internal const string IrradianceGroundReflectedTiltedOut = "IrradianceGroundReflectedTiltedOut";
        internal const string IrradianceIsotropicTiltedAfterReflexionOut = "IrradianceIsotropicTiltedAfterReflexionOut";
        internal const string IrradianceIsotropicTiltedOut = "IrradianceIsotropicTiltedOut";
        internal const string IrradianceIsotropicTiltedShadowedOut = "IrradianceIsotropicTiltedShadowedOut";
        /// <summary>
        /// The four Rear names carry neither an In nor an Out suffix, unlike most names here.
        /// </summary>
        internal const string IrradianceRearFromGround = "IrradianceRearFromGround";
        internal const string IrradianceRearFromModule = "IrradianceRearFromModule";
        internal const string IrradianceRearFromSky = "IrradianceRearFromSky";
        internal const string IrradianceRearTotal = "IrradianceRearTotal";
        /// <summary>
        /// The Irradiation names differ from the Irradiance ones by a single word and have no
        /// Shadowed variants; both are plain strings, so a swap is not caught by the compiler.
        /// </summary>
        internal const string IrradiationAnisotropicTiltedOut = "IrradiationAnisotropicTiltedOut";
        internal const string IrradiationDiffuseTiltedOut = "IrradiationDiffuseTiltedOut";
        internal const string IrradiationDirectTiltedOut = "IrradiationDirectTiltedOut";
        internal const string IrradiationGlobalTiltedAfterReflexionOut = "IrradiationGlobalTiltedAfterReflexionOut";
        internal const string IrradiationGlobalTiltedOut = "IrradiationGlobalTiltedOut";
        internal const string IrradiationIsotropicTiltedOut = "IrradiationIsotropicTiltedOut";
        /// <summary>
        /// MeteoIndex and AktuellerIndex are separate keys although both end in Index.
        /// </summary>
        internal const string MeteoIndex = "MeteoIndex";
        internal const string ReflectionCoefficientAt50Degrees = "ReflectionCoefficientAt50Degrees";
        internal const string ReflexionModel = "ReflexionModel";
        internal const string RowDistanceOfMountingStructure = "RowDistanceOfMountingStructure";
        internal const string ShadingByMountingStructure = "ShadingByMountingStructure";
        internal const string ShadowModel = "ShadowModel";
        internal const string ShadowPercentage = "ShadowPercentage";
        /// <summary>
        /// No In or Out suffix here, while TemperaturOut below has one.
        /// </summary>
        internal const string StrahlungsenergieBrutto = "StrahlungsenergieBrutto";
        internal const string TemperaturOut = "TemperaturOut";
        internal const string TranspositionModel = "TranspositionModel";
        internal const string WidthOfMountingStructure = "WidthOfMountingStructure";
    }

    /// <summary>
    /// Port and parameter names of single components, read off their keys.
    /// </summary>
    internal static class Strings
    {
        /// <summary>
        /// Each identifier repeats its prefix; only the value counts, including its spaces and the
        /// period after Max.
        /// </summary>
        internal const string EinspeiseAbregler_EinspeiseAbregler_MAX_LEISTUNG_AT = "Max. Leistung AT";
        internal const string EinspeiseAbregler_EinspeiseAbregler_STROM_AT_NETZKLEMME = "Strom AT Netzklemme";
        internal const string EinspeiseAbregler_EinspeiseAbregler_NETZSPANNUNG = "Netzspannung";
        /// <summary>
        /// Differs from the second entry only by the trailing " 2", so the two must not be swapped.
        /// </summary>
        internal const string EinspeiseAbregler_EinspeiseAbregler_STROM_AT_NETZKLEMME_2 = "Strom AT Netzklemme 2";
        /// <summary>
        /// The value starts with a capital letter and the rest is lower case, matching the
        /// identifier's last part only when case is ignored.
        /// </summary>
        internal const string EinspeiseAbregler_EinspeiseAbregler_EINSPEISEABREGELUNG = "Einspeiseabregelung";
    }
}
