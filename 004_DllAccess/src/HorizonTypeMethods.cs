/*
 * Maps the HorizonType values None, Automatic and Custom to their names, and throws for any other
 * value.
 */
using DORLATRA.Shared.Types;

namespace DllAccess
{
    internal static class HorizonTypeMethods
    {
        public static string ToString(this HorizonType ht)
        {
            switch (ht)
            {
                case HorizonType.None:
                    return "None";
                case HorizonType.Automatic:
                    return "Automatic";
                case HorizonType.Custom:
                    return "Custom";
                default:
                    // Here ht.ToString() calls the enum's own instance method, which takes
                    // precedence over this extension, so it does not recurse.
                    throw new System.ArgumentOutOfRangeException("Invalid HorizonType: " + ht.ToString());
            }
        }
    }
}
