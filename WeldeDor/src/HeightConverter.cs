/*
 * Converts a bound double to a quarter of its value for WPF bindings.
 */
using System;
using System.Windows.Data;

namespace WeldeDor
{
    public class HeightConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value is unboxed straight to double; for example 200.0 gives 50.0, and a value
            // that is not a double throws.
            return ((double)value) / 4.0d;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
