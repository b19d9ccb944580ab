/*
 * Joins an array of phone numbers into one newline-separated string for display; converting back
 * is not supported and returns null.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Data;

namespace Hake_WPF.Conversion {
  [ValueConversion(typeof(string[]), typeof(String))]
  class PhoneNumberConverter : IValueConverter {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      try {
        // An empty array, a null value or a value of another type throws here, and the exception
        // is logged and null is returned.
        string[] numbers = (string[])value;
        string numberList = numbers[0];
        for(int i = 1; i < numbers.Length; i++)
          numberList = numberList + "\n" + numbers[i];
        return numberList;
      } catch (Exception ex) {
        Debug.WriteLine("Cannot cast value to String[] on converter: " + ex.Message);
      }
      return null;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
      return null;
    }
  }
}
