using System.Diagnostics;
using System.Windows.Data;

namespace Hake_WPF.Conversion
{
    /// <summary>
    /// Converts a boolean value into a string representation.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(string))]
    internal class BoolConverter : IValueConverter
    {
        /// <summary>
        /// Converts a boolean value into a string representation.
        /// </summary>
        /// <param name="value">Boolean value.</param>
        /// <param name="targetType">Parameter type.</param>
        /// <param name="parameter">Parameter type.</param>
        /// <param name="culture">Parameter type.</param>
        /// <returns>String representation of the input boolean.</returns>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // The words are Finnish for yes and no; a null or non-bool value falls to the
                // catch and the method returns null.
                return (bool)value ? "On" : "Ei";
            }
            catch(System.Exception e)
            {
                Debug.WriteLine("Cannot cast value to bool on converter: " + e.Message);
            }

            return null;
        }

        /// <summary>
        /// Converts a string into a boolean value.
        /// </summary>
        /// <param name="value">String representing a boolean value.</param>
        /// <param name="targetType">Parameter type.</param>
        /// <param name="parameter">Parameter type.</param>
        /// <param name="culture">Parameter type.</param>
        /// <returns>Parsed boolean value.</returns>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // ConvertBack accepts only "True" or "False", not the "On"/"Ei" that Convert produces,
            // so the displayed text cannot be read back and a binding that writes it back will
            // throw.
            return bool.Parse((string)value);
        }
    }
}
