using System;
using System.ComponentModel;
using System.Linq;

namespace Meteonorm.Helpers.Misc
{
    public static class Attributes
    {
        /// <summary>
        /// Text of the enum value's [Description] attribute, else the value's name.
        /// </summary>
        public static string Description(Enum value)
        {
            if (value == null) return null;
            // Several names may share one value; the one that carries the description counts.
            var attribute = value.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
                .Where(f => Equals(f.GetValue(null), value))
                .SelectMany(f => f.GetCustomAttributes(typeof(DescriptionAttribute), false).OfType<DescriptionAttribute>())
                .FirstOrDefault();
            return attribute?.Description ?? value.ToString();
        }
    }

    public static class EnumExtensions
    {
        public static string Description(this Enum value) => Attributes.Description(value);
    }
}
