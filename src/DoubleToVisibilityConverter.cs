/*
 * Shows an element when a bound double reaches VisibleThreshold, which defaults to 0, and
 * collapses it otherwise; converting back is not supported.
 */
using System;
using System.Windows.Data;

namespace Zensaro.AnalysisApplication.Infrastructure
{
    public class DoubleToVisibilityConverter : IValueConverter
    {
        public double VisibleThreshold { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            System.Windows.Visibility visible;
            // The unboxing cast needs a boxed double, so an int or null throws. With a threshold
            // of 0.5, 0.5 is Visible and 0.49 Collapsed; NaN compares false and collapses.
            var doubleValue = (double)value;
            if (doubleValue >= VisibleThreshold)
            {
                visible = System.Windows.Visibility.Visible;
            }
            else
            {

                visible = System.Windows.Visibility.Collapsed;
            }
            return visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }

    }
}
