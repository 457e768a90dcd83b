/// <summary>
/// Unit labels of the volume flows on the heat-pump limits frame.
/// </summary>
internal static class ProductTypesResources
{
    public const string L_Hour = "l/h";

    public const string M3_Hour = "m³/h";
}
