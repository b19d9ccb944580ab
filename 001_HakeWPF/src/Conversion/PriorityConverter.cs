/*
 * Maps a priority value to a Finnish label for WPF bindings and maps the label back to a priority.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Data;

namespace Hake_WPF.Conversion {
  [ValueConversion(typeof(Assignment.priorities), typeof(String))]
  class PriorityConverter : IValueConverter {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      try {
        Assignment.priorities priority = (Assignment.priorities)value;
        // Only NotUrgent gets the non-urgent label, and every other priority value is shown as
        // urgent.
        return priority == Assignment.priorities.NotUrgent ? "Ei-kiireellinen" : "Kiireellinen";
      } catch (Exception ex) {
        Debug.WriteLine("Cannot cast value to priority on converter: " + ex.Message);
      }
      return null;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
      // Only the exact urgent label converts back to Urgent; any other text becomes NotUrgent, and
      // a null value throws.
      return value.Equals("Kiireellinen") ? Assignment.priorities.Urgent : Assignment.priorities.NotUrgent;
    }
  }
}
