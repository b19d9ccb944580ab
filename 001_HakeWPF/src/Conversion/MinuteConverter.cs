/*
 * Formats a whole number of minutes as hours and minutes for WPF bindings, and parses that text
 * back into a minute count.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Data;

namespace Hake_WPF.Conversion {
  [ValueConversion(typeof(int), typeof(String))]
  class MinuteConverter : IValueConverter {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      int time = (int) value;
      // Integer division and remainder split the total, so 135 gives "2 h 15 min".
      return (time / 60)+" h " + (time % 60)+ " min";

    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
      string stringTime = (string)value;
      string[] parts = stringTime.Split(' ');
      int hours;
      if(!int.TryParse(parts[0], out hours)) {
        Debug.WriteLine("Parsing of hours failed. Parsed as 0.");
      }
      int minutes = 0;
      // Minutes are read from the third word, so "2 h 15 min" gives 135; a missing or unparsable
      // part counts as 0, as a failed hours parse also leaves 0.
      if(parts.Length < 3 || !int.TryParse(parts[2], out minutes)) {
        Debug.WriteLine("Parsing of minutes failed. Parsed as 0.");
      }

      return 60 * hours + minutes;
    }
  }
}
