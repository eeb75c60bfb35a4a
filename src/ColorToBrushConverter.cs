using System;
using System.Windows.Data;
using System.Windows.Media;

namespace Zensaro.AnalysisApplication.Infrastructure
{
    /// <summary>
    /// ColorToBrushConverter
    /// </summary>
    [ValueConversion(typeof(System.Windows.Media.Color), typeof(System.Windows.Media.Brush))]
    public class ColorToBrushConverter : IValueConverter
    {
        /// <summary>
        /// Convert
        /// </summary>
        /// <param name="value">value</param>
        /// <param name="targetType">targetType</param>
        /// <param name="parameter">parameter</param>
        /// <param name="culture">culture</param>
        /// <returns>result</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
           
            // Null gives the default Color, all channels 0, which is transparent. Any value other
            // than a Color throws when unboxed.
            Color color = (value == null ? new Color() : (Color)value);

            // A new brush is made on each conversion.
            return new SolidColorBrush(color) ;
        }
        /// <summary>
        /// ConvertBack
        /// </summary>
        /// <param name="value">value</param>
        /// <param name="targetType">targetType</param>
        /// <param name="parameter">parameter</param>
        /// <param name="culture">culture</param>
        /// <returns>result</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only.
            throw new System.NotSupportedException();
        }
    }

  
}
