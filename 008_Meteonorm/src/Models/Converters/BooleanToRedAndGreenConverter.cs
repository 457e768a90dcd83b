/*
 * Holds two one-way WPF converters that turn a boolean into a display value: one picks a pale
 * green or light coral brush, the other picks a resource path to a green or yellow record icon.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows.Media;

namespace Meteonorm.Models.Converters
{
    [ValueConversion(typeof(bool), typeof(Brushes))]
    public class BooleanToRedAndGreenConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast means a null or non-boolean value throws instead of falling back
            // to a colour.
            if ((bool)value)
            {
                return Brushes.PaleGreen;
            }
            
            return Brushes.LightCoral;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    [ValueConversion(typeof(bool), typeof(string))]
    public class BooleanToIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if ((bool)value == false)
            {
                // Both results are relative pack paths into the application assembly, so the
                // images must be compiled into it under exactly these paths.
                return "/Meteonorm;component/Resources/Images/Icons/record_yellow.png";
            }

            return "/Meteonorm;component/Resources/Images/Icons/record_green.png";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
