using Hake_WPF.CallCenterReference;

namespace Hake_WPF.Conversion
{
    /// <summary>
    /// Converts address information into a single display string.
    /// </summary>
    internal class AddressConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Converts address information into a single display string.
        /// </summary>
        /// <param name="value">Address info.</param>
        /// <param name="targetType">Parameter type.</param>
        /// <param name="parameter">Parameter type.</param>
        /// <param name="culture">Parameter type.</param>
        /// <returns>String representation of the input address.</returns>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Address info container.
                PersonalInformationDto c = (PersonalInformationDto)value;

                // PostalCode -1 means no postal code. The separator before the locality is left
                // out only when the street is empty and either the postal code or the locality is
                // missing. A null street or locality throws here and the method returns null.
                return c.StreetAddress +
                    ((c.PostalCode != -1) ?
                    (c.StreetAddress.Length == 0 ? "" : ", ") + c.PostalCode : "")
                    + ((c.StreetAddress.Length == 0 && (c.PostalCode == -1
                    || c.Locality.Length == 0))
                    ? "" : ", ") + c.Locality;
            }
            catch (System.Exception e)
            {
                // A failed cast or a null field is logged and the binding shows nothing.
                System.Diagnostics.Debug.WriteLine("Cannot cast value to personalinformationdto on converter: " + e.Message);
            }

            return null;
        }

        /// <summary>
        /// Converts a string into a set of address information.
        /// </summary>
        /// <param name="value">String representing an address.</param>
        /// <param name="targetType">Parameter type.</param>
        /// <param name="parameter">Parameter type.</param>
        /// <param name="culture">Parameter type.</param>
        /// <returns>NULL</returns>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The address display is one-way; edits are not parsed back.
            return null;
        }
    }
}
