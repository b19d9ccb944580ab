using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Microsoft.Maps.MapControl.WPF;

namespace Hake_WPF
{
    /// <summary>
    /// Keeps the pushpins of the assignments on every map it cares for, the main window's and the
    /// map window's, and centres the maps on an assignment or on a clicked pin.
    /// </summary>
    class MapController
    {
        public delegate void MapWindowClosing();
        public event MapWindowClosing MapWindowClosingEvent;

        // The pins this controller put on each map.
        private readonly Dictionary<Map, List<Pushpin>> maps = new Dictionary<Map, List<Pushpin>>();
        private MapWindow mapWindow;

        public void AddMap(Map map)
        {
            maps[map] = new List<Pushpin>();
        }

        /// <summary>
        /// Replaces the pins on every map with the pins of the given assignments.
        /// </summary>
        public void AddAllPushpins(ObservableCollection<Assignment> assignments)
        {
            foreach (var map in maps.Keys)
                PutPushpins(map, assignments);
        }

        private void PutPushpins(Map map, IEnumerable<Assignment> assignments)
        {
            foreach (var pin in maps[map])
                map.Children.Remove(pin);
            maps[map].Clear();

            foreach (var pushpin in assignments.SelectMany(a => a.Pushpins).Where(p => p != null))
            {
                // A WPF element has one parent, so a pin already on another map is copied.
                var pin = pushpin.Parent == null ? pushpin : new Pushpin { Location = pushpin.Location, Background = pushpin.Background, ToolTip = pushpin.ToolTip };
                pin.MouseLeftButtonUp -= Pushpin_Click;
                pin.MouseLeftButtonUp += Pushpin_Click;
                map.Children.Add(pin);
                maps[map].Add(pin);
            }
        }

        private void Pushpin_Click(object sender, MouseButtonEventArgs e)
        {
            CenterMaps(((Pushpin)sender).Location);
        }

        /// <summary>
        /// Centres every map on the assignment's location; nothing happens when it has none.
        /// </summary>
        public void CenterMaps(Assignment assignment)
        {
            if (assignment.Location != null)
                CenterMaps(new Location(assignment.Location.Latitude, assignment.Location.Longitude));
        }

        private void CenterMaps(Location location)
        {
            foreach (var map in maps.Keys)
                map.Center = location;
        }

        /// <summary>
        /// Opens a map window at the main map's centre and zoom, with the assignments' pins on it.
        /// </summary>
        public void MapToOwnWindow(ObservableCollection<Assignment> assignments)
        {
            var mainMap = maps.Keys.First();
            mapWindow = new MapWindow(mainMap.Center, (int)mainMap.ZoomLevel);
            var map = mapWindow.Map;
            AddMap(map);
            PutPushpins(map, assignments);
            mapWindow.Closing += (sender, e) =>
            {
                map.Children.Clear();
                maps.Remove(map);
                mapWindow = null;
                if (MapWindowClosingEvent != null)
                    MapWindowClosingEvent();
            };
            mapWindow.Show();
        }

        public void Close()
        {
            if (mapWindow != null)
                mapWindow.Close();
        }
    }
}
