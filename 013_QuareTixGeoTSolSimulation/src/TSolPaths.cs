/*
 * Holds the relative paths and file names for the TSOL interface library, its units file,
 * templates and locale data.
 */
namespace QuareTix.GeoTSol.Simulation;
public static class TSolPaths
{
    public const string TSolInterfacePath = "TSOLInterface";
    public const string TSolInterfaceLib = "tsolinterface.dll";
    /// <summary>
    /// The constant interpolation joins with a backslash, giving TSOLInterface\tsolinterface.dll.
    /// </summary>
    public const string TSolInterfaceLibRelativePath = $"{TSolInterfacePath}\\{TSolInterfaceLib}";

    public const string TSolLibs = "dlls";

    public const string TSolUnitsDefinitionFile = $"{TSolInterfacePath}\\units\\einheiten.txt";
    public const string TSolTemplatePath = $"{TSolInterfacePath}\\Templates";
    public const string TSolLocalePath = "locale";
}
