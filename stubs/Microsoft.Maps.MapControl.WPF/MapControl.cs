// Stand-in for the WPF map control, which NuGet does not serve. It renders no map: Map is a plain
// panel that holds its pins as children and keeps a centre and a zoom level, and Pushpin is a
// content control with a location.
using System.Windows.Controls;

namespace Microsoft.Maps.MapControl.WPF
{
    public class Location
    {
        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }

    public class Map : Grid
    {
        public Location Center { get; set; }

        public double ZoomLevel { get; set; }
    }

    public class Pushpin : ContentControl
    {
        public Location Location { get; set; }
    }
}
