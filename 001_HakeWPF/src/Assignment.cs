/*
 * Represents one emergency assignment as a list box item whose text and background colour are
 * rebuilt whenever its time, priority, state or location changes. Those setters call
 * SetBackgroundColor and SetContent themselves, so callers only assign properties; StreetName is
 * the only property that raises PropertyChanged. The constructor that takes a location starts an
 * asynchronous reverse-geocoding request to the Bing Maps REST Locations endpoint. Its completion
 * callback reads the JSON and assigns StreetName, which refreshes the content again. The first map
 * pushpin shares the item's background colour, and setting State to Finalized clears the pins.
 */
using Hake_WPF.Conversion;
using Hake_WPF.Properties;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Hake_WPF.CallCenterReference;
using Microsoft.Maps.MapControl.WPF;
using Newtonsoft.Json.Linq;
using System.Globalization;

namespace Hake_WPF
{
    class Assignment : ListBoxItem, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        //When a variable is changed (example : "State=..."), it calls the event and informs the XAML file
        private void NotifyPropertyChanged(String info)
        {
            // With no subscribers attached, nothing is raised and the call does nothing.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        private bool clientConnected;
        private string emergencyType;
        private PersonalInformationDto personalInfo;
        private priorities priority;
        private DateTime time;
        private bool noSound;
        private States state;
        private LocationInformationDto location;
        private double locationAccuracyMeters;
        private DateTimeOffset locationAcquisitionTime;
        private string streetName;

        public bool ClientConnected
        {
            get { return clientConnected; }
            set { clientConnected = value; }
        }

        public string EmergencyType
        {
            get { return emergencyType; }
            set { emergencyType = value; }
        }

        public ObservableCollection<TextMessageDto> TextMessages
        {
            get { return textMessages; }
            set { textMessages = value; }
        }

        public PersonalInformationDto PersonalInfo
        {
            get { return personalInfo; }
            set { personalInfo = value; }
        }

        public priorities Priority
        {
            get { return priority; }
            // In the constructors State is assigned before Priority, so the first colour pass sees
            // the default NotUrgent. A New, Urgent assignment therefore shows purple for a moment
            // and then turns red once this setter runs.
            set
            {
                priority = value;
                SetBackgroundColor();
                SetContent();
            }
        }

        public string Guid
        {
            get { return guid; }
            set
            {
                guid = value;
            }
        }

        public DateTime Time
        {
            get { return time; }
            set
            {
                time = value;
                SetBackgroundColor();
                SetContent();
            }
        }

        public bool NoSound
        {
            get { return noSound; }
            set { noSound = value; }
        }

        public States State
        {
            get { return state; }
            set
            {
                state = value;
                SetBackgroundColor();
                SetContent();
                // Clear empties the collection object last assigned to Pushpins, not a copy of it.
                // The Pushpins setter also ignores new assignments once the state is Finalized.
                if (value == States.Finalized) Pushpins.Clear();
            }
        }

        //Determines if the window is handling a request, which means it can either accept or reject
        public bool IsHandler
        {
            // This is backed by a dependency property whose default is false, so it can be bound
            // even though no field holds it.
            get { return (bool)GetValue(IsHandlerProperty); }
            set { SetValue(IsHandlerProperty, value); }
        }

        //Registers the variable is a dependency property (which allows for binding in the XAML file)
        public static readonly DependencyProperty IsHandlerProperty =
            DependencyProperty.Register("IsHandler", typeof(bool), typeof(MainWindow), new PropertyMetadata(false));

        public LocationInformationDto Location
        {
            get { return location; }
            set
            {
                location = value;
                SetContent();
            }
        }

        public double LocationAccuracyMeters
        {
            get { return locationAccuracyMeters; }
            set
            {
                locationAccuracyMeters = value;
            }
        }

        public DateTimeOffset LocationAcquisitionTime
        {
            get { return locationAcquisitionTime; }
            set
            {
                locationAcquisitionTime = value;
            }
        }

        public ObservableCollection<Pushpin> Pushpins
        {
            get { return pushpins; }
            set
            {
                // a finalized assignment gets no new pins
                if (State == States.Finalized) { }
                else
                {
                    try
                    {
                        // Sets pushpins' colors
                        pushpins = value;
                        // Index 0 takes the list item's state colour and index 1 is always light
                        // green.
                        pushpins[0].Background = Background;
                        pushpins[1].Background = Brushes.LightGreen;
                    }
                    catch (NullReferenceException)
                    {
                        //pushpin doesnt have an image
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        //fewer than two pins, each one there is coloured
                    }
                }
            }
        }

        public string StreetName
        {
            get { return streetName; }
            set
            {
                // SetContent runs before the notification, so listeners that read Content or
                // StreetName already see the new value. This setter is also how the geocoding
                // callback updates the displayed text.
                streetName = value;
                SetContent();
                NotifyPropertyChanged("StreetName");

            }
        }

        public MobileDeviceInformationDto DeviceInfo
        {
            get { return deviceInfo; }
            set { deviceInfo = value; }
        }

        /// <summary>
        /// Starts as an empty collection, so TextMessages is non-null unless a caller assigns null.
        /// </summary>
        private ObservableCollection<TextMessageDto> textMessages = new ObservableCollection<TextMessageDto>(); //the message list for assignment
        private string guid = "";

        //Colors of all the states
        private List<System.Windows.Media.Brush> stateBrushes = new List<System.Windows.Media.Brush>()
        {
            new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 230, 48, 48)), //New

            new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 89, 63, 235)), //InProgress

            new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 252, 238, 76)), //InTransfer

            new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 133, 132, 131)), //Finalized

            new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 247, 205, 79)), //Hold
        };

        /// <summary>
        /// SetBackgroundColor indexes stateBrushes by the numeric value of this enum, so its order
        /// must match the brush list. For example, Finalized = 3 selects the grey brush (133, 132,
        /// 131) and Hold = 4 selects the fifth brush.
        /// </summary>
        public enum States { New, InProgress, InTransfer, Finalized, Hold };

        public enum priorities { NotUrgent, Urgent };

        private ObservableCollection<Pushpin> pushpins = new ObservableCollection<Pushpin>();

        public Assignment(string guid, DateTime time, priorities priority, States state, LocationInformationDto location)
        {
            Guid = guid;
            State = state;
            Priority = priority;
            Time = time;

            // Location must be set before the geocoding call because the query reads its latitude
            // and longitude. If location is null, building the query throws inside that method's
            // try block, and the client is disposed without a request being made.
            Location = location;

            getStreetNameFromLocationAsync();
        }

        /// <summary>
        /// Location stays null here, so SetContent omits the coordinate line and no street lookup
        /// is started. StreetName therefore contributes nothing to the text.
        /// </summary>
        public Assignment(string guid, DateTime time, priorities priority, States state) //if there is no location, there cannot be a map and location
        {
            Guid = guid;
            State = state;
            Priority = priority;
            Time = time;
            SetBackgroundColor();
        }

        #region Utility

        private void SetContent() //Creates a pretty string to display in the sidepanel list of messages
        {
            PriorityConverter p = new PriorityConverter();
            StateConverter s = new StateConverter();

            // Worked example: a time shown as "2:05 PM", street "Main St", longitude 4.35 and
            // latitude 50.85 give "2:05 PM Main St\n04.3500, 50.8500\n" followed by the state and
            // priority text. Longitude comes first here, and "00.0000" pads to two integer digits
            // and four decimals. Until geocoding completes, StreetName is null and concatenates as
            // empty text.
            Content = Time.ToShortTimeString() + " " + StreetName + ((Location != null) ? "\n" + Location.Longitude.ToString("00.0000") + ", " + Location.Latitude.ToString("00.0000") : "") + "\n" + s.Convert(State, typeof(string), null,System.Globalization.CultureInfo.CurrentCulture) + " | " + p.Convert(Priority, typeof(string), null, System.Globalization.CultureInfo.CurrentCulture);
        }

        private void SetBackgroundColor()
        {
            // The brush is picked by state index.
            Background = stateBrushes[(int)State];
            // Only the New state is split by priority: a NotUrgent new item gets purple instead of
            // the red New brush.
            if (Priority == priorities.NotUrgent && State == States.New) Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 189, 90, 250));
            // This keeps the first pin's colour in step with the item after each state or priority
            // change.
            if (Pushpins.Count > 0) Pushpins[0].Background = Background;
        }

        private WebClient WebClientForLocationQuery;
               
        private void getStreetNameFromLocationAsync()
        //ReverseGeolocation from API Bing
        {
            WebClientForLocationQuery = new WebClient();

            try
            {
                // The en-US culture forces a '.' decimal separator in the coordinates whatever the
                // user's culture is. Latitude comes before longitude in this URL, the reverse of
                // the order in the displayed text.
                string query = string.Format(CultureInfo.GetCultureInfo("en-US"), "http://dev.virtualearth.net/REST/v1/Locations/{0},{1}?key={2}", Location.Latitude, Location.Longitude, Properties.Settings.Default.BingApiKey);

                WebClientForLocationQuery.Encoding = Encoding.UTF8;
                WebClientForLocationQuery.DownloadStringAsync(new Uri(query));
                WebClientForLocationQuery.DownloadStringCompleted += new DownloadStringCompletedEventHandler(DownloadStringCallback);
            }
            catch (Exception e)
            {
                Console.WriteLine("Error during WebClient request:" + e.ToString());
                // The client is disposed here only if building or starting the request threw.
                // Otherwise the completion callback disposes it.
                WebClientForLocationQuery.Dispose();
            }
        }

        //Callback function, when the request to Bing has completed
        private void DownloadStringCallback(object sender, DownloadStringCompletedEventArgs e)
        {
            // e.Result is read only when the request finished without cancellation or error,
            // because reading it otherwise throws.
            if (e.Cancelled == false && e.Error == null)
            {
                try   
                {
                    JObject obj = JObject.Parse(e.Result);

                    // This takes the name of the first, most relevant, resource in the first
                    // resource set. A missing key or an empty list throws, and the catch below
                    // swallows it, so StreetName stays unchanged.
                    StreetName = (String)obj["resourceSets"].First()["resources"].First()["name"];

                }
                catch (Exception exc)
                {
                    Console.WriteLine("Error while parsing result" + exc.ToString());
                }
            }
            // This runs on every completion, whether it succeeded or failed, so the client from
            // this instance's single request is always released.
            WebClientForLocationQuery.Dispose();
        }

        /// <summary>
        /// Backing field for DeviceInfo; it stays null until a caller assigns it.
        /// </summary>
        private MobileDeviceInformationDto deviceInfo;
        #endregion
    }
}
