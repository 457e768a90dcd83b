using System;
using System.ComponentModel;
using System.Linq;

namespace Meteonorm.Helpers.Misc
{
    public static class Attributes
    {
        /// <summary>
        /// Text of the enum member's [Description] attribute, else the member's name.
        /// </summary>
        public static string Description(Enum value)
        {
            if (value == null) return null;
            var member = value.GetType().GetField(value.ToString());
            var attribute = member?.GetCustomAttributes(typeof(DescriptionAttribute), false).OfType<DescriptionAttribute>().FirstOrDefault();
            return attribute?.Description ?? value.ToString();
        }
    }

    public static class EnumExtensions
    {
        public static string Description(this Enum value) => Attributes.Description(value);
    }
}
