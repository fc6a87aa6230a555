/*
 * Value converter that returns the bound value unchanged and supports one-way binding only,
 * throwing NotSupportedException on any conversion back.
 */
using System.Windows.Data;
using System;
using System.Globalization;

namespace DynamicColumns.Converters
{
    public class DataRowToValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
