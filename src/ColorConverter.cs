/*
 * Maps a true/false status to a hex color string for a binding, chosen by the converter parameter.
 * "Foreground" gives the same gray whatever the value, and "Background" gives one color for false
 * and another for true. ConvertBack does not recover the status and returns an empty string.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace Zensaro.AnalysisApplication.Infrastructure
{
    /// <summary>
    /// ColorConverter
    /// </summary>
    [ValueConversion(typeof(bool), typeof(string))]
    public class ColorConverter : IValueConverter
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

            if (parameter != null)
            {
                bool status = false;
                try
                {
                    // Convert.ToBoolean accepts a bool, a string such as "True" or a number
                    // (non-zero is true); null gives false, and a value it cannot convert throws
                    // and is treated as false.
                    status = System.Convert.ToBoolean(value);

                }
                catch
                {
                    status = false;
                } 
                // The parameter is cast rather than tested, so a non-string parameter throws here;
                // a string matching neither case falls through to the last return.
                switch ((string)parameter)
                {
                    case "Foreground":
                        return "#333333";
                    case "Background":
                        // False, including unreadable values, gives #EFF17D; only a value read as
                        // true gives #DBDBDB.
                        if (!status )
                            return "#EFF17D";
                        else
                            return "#DBDBDB";                    
                }
            }
            // Reached with no parameter or an unmatched one, and it returns the requested target
            // Type object, not a color.
            return targetType;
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
            return "";
        }
    }
}
