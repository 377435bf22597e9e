/*
 * Converts a bound double to half its value for WPF bindings.
 */
using System;
using System.Windows.Data;

namespace WeldeDor
{
    public class CenterConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value is unboxed straight to double, so a boxed int or a string throws; for
            // example 300.0 gives 150.0.
            return ((double)value) / 2.0d;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
