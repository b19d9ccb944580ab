using Hake_WPF.CallCenterReference;
using System.Windows.Data;

namespace Hake_WPF.Conversion
{
    /// <summary>
    /// Converts a GPS location container for coordinate information into a string representation by each member of the container.
    /// </summary>
    [ValueConversion(typeof(LocationInformationDto), typeof(string))]
    class LocationConverter : IValueConverter
    {
        /// <summary>
        /// Converts a GPS location container for coordinate information into a string representation by each member of the container.
        /// </summary>
        /// <param name="value">LocationInformationDto container that encapsulates GPS location information.</param>
        /// <param name="targetType">Parameter type.</param>
        /// <param name="parameter">Parameter type.</param>
        /// <param name="culture">Parameter type.</param>
        /// <returns>String representation of location containers.</returns>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Format location coordinates in degrees to be longitude and latitude.
                return (((LocationInformationDto)value).Longitude.ToString("00.0000") + ", " + ((LocationInformationDto)value).Latitude.ToString("00.0000"));
            }
            catch(System.Exception)
            {
                // Do nothing.
            }

            // A null or wrong-type value is ignored quietly, with no log, unlike the other
            // converters.
            return null;
        }

        /// <summary>
        /// Converts a string into a location but does nothing.
        /// </summary>
        /// <param name="value">String to convert.</param>
        /// <param name="targetType">Parameter type.</param>
        /// <param name="parameter">Parameter type.</param>
        /// <param name="culture">Parameter type.</param>
        /// <returns>NULL</returns>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The location display is one-way and nothing is written back.
            return null;
        }
    }
}
