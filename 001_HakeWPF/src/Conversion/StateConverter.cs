using System.Diagnostics;

namespace Hake_WPF.Conversion
{
    /// <summary>
    /// Converts a state data element into a set of persentation strings.
    /// </summary>
    [System.Windows.Data.ValueConversion(typeof(Assignment.States), typeof(string))]
    internal class StateConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// String states of any call case assignment in the system.
        /// </summary>
        private string[] states = { "Uusi", "Käsittelyssä", "Siirrossa", "Käsitelty", "Pidossa"};

        /// <summary>
        /// Converts a state data element into a string presentation.
        /// </summary>
        /// <param name="value">State.</param>
        /// <param name="targetType">Parameter type.</param>
        /// <param name="parameter">Parameter type.</param>
        /// <param name="culture">Parameter type.</param>
        /// <returns>String state.</returns>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // An enum value beyond the array raises IndexOutOfRangeException, which is logged,
                // and the method returns null.
                return states[(int)((Assignment.States)value)];
            }
            catch (System.Exception e)
            {
                Debug.WriteLine("Cannot cast value to state on converter: " + e.Message);
            }

            return null;
        }

        /// <summary>
        /// Converts a string into a state.
        /// </summary>
        /// <param name="value">String to convert.</param>
        /// <param name="targetType">Parameter type.</param>
        /// <param name="parameter">Parameter type.</param>
        /// <param name="culture">Parameter type.</param>
        /// <returns>NULL</returns>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
