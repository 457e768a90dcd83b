/*
 * Combines several bound booleans into one value with a logical AND for a WPF multi-binding. An
 * empty array gives true, and any false gives false. An element that is not a boolean throws when
 * the loop casts it.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Meteonorm.Models.Converters
{
    public class BooleanMultiValueConverter : IMultiValueConverter
    {
        public object Convert(
            object[] values, Type targetType, 
            object parameter, CultureInfo culture)
            {
                bool result = true;

                foreach (bool value in values)
                {
                    result &= value;
                }

                return result;
            }

        public object[] ConvertBack(object value, Type[] targetTypes, 
            object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
