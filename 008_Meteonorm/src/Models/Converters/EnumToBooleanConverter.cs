using System;
using System.Windows.Data;
using System.Globalization;

namespace Meteonorm.Models.Converters
{
    /// <summary>
    /// Checks a radio button when the bound enum equals the ConverterParameter, and sets that value
    /// when the button gets checked. Unchecking leaves the value to the button checked instead.
    /// </summary>
    public class EnumToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Equals(value, parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return true.Equals(value) ? parameter : Binding.DoNothing;
        }
    }
}
