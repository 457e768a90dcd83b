namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Lets the compiler emit init accessors (WpLeistungspunkt) for net48, which lacks this type.
    /// </summary>
    internal static class IsExternalInit
    {
    }
}
