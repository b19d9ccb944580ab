using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Hake_WPF.AudioVideoManagers;
using GraphClass;
using Hake_WPF.CallCenterReference;
using Hake_WPF.Network;
using Location = Microsoft.Maps.MapControl.WPF.Location;

namespace Hake_WPF
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow
    {
        // The time between pings 
        private const int pingIntervalSeconds = 10;

        // Endpoint address of the service.
        private const string endpointAddress = "net.tcp://203.0.113.10:15101/HalyriServer/services/WcfCallCenterService.svc/";
    
        // Observable collection containing all Assignment objects sent by the service.
        private ObservableCollection<Assignment> assignments = new ObservableCollection<Assignment>(); 
        // A boolean value that stores whether the user has currently accepted a assignment to be handled by or not.
        bool assigmentActive = false;
        // The current assignment chosen by the user.
        private Assignment ownAssignment;
        // The connection object which manages the wcf-connection.
        private Connection connection;
        // The Audio/Video manager
        private AudioVideoTransferManager audioVideoManager;

        // A GraphClass.Graph object that is used for drawing a graph of incoming measurement data.
        private Graph measurementGraph;

        // A new Settings object. This object stores user given settings.
        Settings settings = new Settings();
        int angle = 0; 

        // A mapController, which initializes pushpins and makes them clickable for alert view.
        private MapController mapController = new MapController();
        private SettingsWindow settingsWindow;

        private bool isVideoPlaying = false;
        private bool isMeasurementPlaying = false;
        private bool FirstMeasurementPacket = true;
        /// <summary>
        /// Constructor of the window. The most important functions are in here.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            // Create a new Graph on a specific content area for drawing the measurement data.
            measurementGraph = new Graph(MeasurementDataGrid);

            // Initialize mapController.
            mapController.AddMap(map);
            mapController.MapWindowClosingEvent += mapController_MapWindowClosingEvent;

            // Check if there is a stored endpoint address from previous run in user context settings.
            string endpoint = endpointAddress;
            // An endpoint saved in the user settings takes precedence over the built-in address.
            if (settings.Get(Settings.ENDPOINTADDRESS) != null) endpoint = (string)settings.Get(Settings.ENDPOINTADDRESS);
            connection = new Connection(Properties.Settings.Default.UserName, Properties.Settings.Default.Password);
            audioVideoManager = new AudioVideoTransferManager(connection);
            audioVideoManager.JpgImageReceivedEvent += IncomingPictureHandler;
            connection.AssigmentUpdatedEvent += connection_AssigmentUpdatedEvent;

            // Connect to the service, and get all currently queued assignments sorted by state, priority and date, and store them into observable collection.
            assignments = new ObservableCollection<Assignment>(connection.Connect(endpoint).OrderBy(x => x.State).ThenBy(x => x.Priority).ThenByDescending(x => x.Time).ToArray());

            // Set event for measurement feed
            connection.receiver.MeasurementDataReceivedEvent += new MeasurementDataReceivedDelegate(MeasurementDataReceived);

            // Bind assignments listbox source to updated observable collection
            AssignmentsListBox.ItemsSource = assignments;

            // Test if a valid connection is open after connection.Connect() has been called.
            if (!connection.IsConnected())
                MessageBox.Show("Ei voitu yhdistää");

            // Add all received pushpins to map.
            mapController.AddAllPushpins(assignments);

         
            // The connection is pinged every pingIntervalSeconds (10 s) for as long as the window
            // is open.
            Pinger pinger = new Pinger(pingIntervalSeconds, connection);
            pinger.StartPinger();
        }

        void mapController_MapWindowClosingEvent()
        {
            // The map button stays disabled while the separate map window is open and is enabled
            // again when that window closes.
            MapToOwnWindowButton.IsEnabled = true;
        }

        // Moves map to its own window.
        private void MapToOwnWindow_Click(object sender, RoutedEventArgs e)
        {
            // Moves the map to its own window, passing the current assignments so their pushpins
            // are shown there.
            mapController.MapToOwnWindow(assignments);
            MapToOwnWindowButton.IsEnabled = false;
        }

        // Centers map to active assignment location.
        private void CenterMapButton_Click(object sender, RoutedEventArgs e)
        {
            // Recentring needs both a selection and a known location for it.
            if (AssignmentsListBox.SelectedItem != null && ((Assignment)AssignmentsListBox.SelectedItem).Location != null)
                mapController.CenterMaps(assignments[AssignmentsListBox.SelectedIndex]);
        }


        /// <summary>
        /// Disconnects the connection, closes all connections and windows when user closes the window.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Disconnect is called only on an open connection.
            if (connection.IsConnected()) connection.Disconnect();
            if(mapController != null) mapController.Close();
            if (settingsWindow != null) settingsWindow.Close();
            
            base.OnClosing(e);
        }

        /// <summary>
        /// Handles incoming Assignments from TCP-connection.
        /// 
        /// This function gets called whenever service updates the assignments using wcf callbacks during the runtime.
        /// 
        /// Checks if the recived Assignment already exists in the collection, if so, updates it. If not, adds it at the beginning of the collection.
        /// 
        /// If the client of the user's active assignment has disconnected, the assignment is released.
        /// </summary>
        /// <param name="newConnections"></param>
        void connection_AssigmentUpdatedEvent(ObservableCollection<Assignment> newConnections)
        {
            var selectedIndex = AssignmentsListBox.SelectedIndex;
            var hasUpdated = false;

            for (int i = 0; i < newConnections.Count; i++)
            {
                // Existing entries are matched to incoming ones by Guid; an unmatched update
                // counts as a new assignment.
                var c = assignments.FirstOrDefault((connection => connection.Guid.Contains(newConnections[i].Guid)));
                if (c != null)
                {
                    var index = assignments.IndexOf(c);
                    // A location change is only noted here; the map is recentred once, after the
                    // whole batch is applied.
                    if (newConnections[i].Location !=  assignments[index].Location)
                        hasUpdated = true;
                    
                    // Insert and then remove replaces the entry in place, so it keeps its position
                    // in the list. The insert pushes the old entry to index+1, which is why
                    // RemoveAt uses index+1; swapping the two calls would remove the wrong item.
                    assignments.Insert(index,newConnections[i]);
                    assignments.RemoveAt(index+1);
                    
                    mapController.AddAllPushpins(assignments);
                    // Replacing the selected entry can clear the ListBox selection, so the index
                    // saved before the loop is put back.
                    AssignmentsListBox.SelectedIndex = selectedIndex;

                    // If the phone of the assignment this operator is handling has dropped, the
                    // assignment is released automatically, just as if the release button had been
                    // pressed.
                    if (!assignments[index].ClientConnected && assigmentActive && AssignmentsListBox.SelectedIndex == index)
                    {
                        UnHandleAssignmentButton_Click(this, new RoutedEventArgs());
                    }
                }
                else
                {
                    // New assignments go to the top of the list instead of being sorted in among
                    // the existing ones.
                    assignments.Insert(0,newConnections[i]);
                    // The entries below move down by one, so the saved selection moves with them.
                    if (selectedIndex >= 0) selectedIndex++;
                    mapController.AddAllPushpins(assignments);
                }
            }

            // The chat is rebuilt from the updated assignment, because a replaced entry may carry
            // new text messages.
            if (AssignmentsListBox.SelectedIndex >= 0 && ((Assignment) AssignmentsListBox.SelectedItem).TextMessages.Count > 0) LoadAllTextMessagesFromSelectedItem();

            if (hasUpdated && AssignmentsListBox.SelectedIndex != -1) mapController.CenterMaps(assignments[AssignmentsListBox.SelectedIndex]);
        }

        /// <summary>
        /// Loads all currently stored messages. Used when initializing assignment and when receiving updates.
        /// </summary>
        private void LoadAllTextMessagesFromSelectedItem()
        {
            ChatInbox.Children.Clear();
            var assigment = assignments[AssignmentsListBox.SelectedIndex];
            foreach (var textMessage in assigment.TextMessages)
            {
                // Each message is wrapped to the inbox width as it is when the message is loaded;
                // resizing later does not reflow existing messages.
                var inbox = new TextBlock() {TextWrapping = TextWrapping.Wrap, Width = ChatInbox.ActualWidth};
                inbox.Inlines.Add(
                    new Run()
                    {
                        Text =
                            (textMessage.TimeStamp.Date.Equals(DateTime.Now.Date)
                                ? textMessage.TimeStamp.ToShortTimeString()
                                : textMessage.TimeStamp.ToString()) + " " + textMessage.Originator + ":\n",
                        FontWeight = FontWeights.Bold
                    });

                inbox.Inlines.Add(new Run() { Text = textMessage.Content });

                ChatInbox.Children.Add(inbox);
            }

            // Scrolls to the end so the newest message is visible.
            ChatScroll.ScrollToEnd();
        }



        /// <summary>
        /// Keeps the user's own assignment selected. Changes the location on the map as soon as item changes.
        /// Sets the current priority to ChangePriorityComboBox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AssignmentsListBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (AssignmentsListBox.SelectedItem == null) return;
            if (ownAssignment != null)
            {
                // While an assignment is being handled, any other selection is turned back to it.
                // Setting SelectedIndex raises this handler again, but the second time the index
                // is already correct. First throws if the handled assignment is no longer in the
                // list.
                AssignmentsListBox.SelectedIndex =
                    assignments.IndexOf(assignments.First(x => x.Guid == ownAssignment.Guid));
            }
            else
            {
                CenterMapButton.IsEnabled = false;

                if (assignments[AssignmentsListBox.SelectedIndex].Location != null)
                {
                    mapController.CenterMaps(assignments[AssignmentsListBox.SelectedIndex]);
                    CenterMapButton.IsEnabled = true;
                }

                // The combo box index must equal the numeric priority value; the items are tagged
                // 0 and 1 in the same order.
                ChangeAssigmentPriorityComboBox.SelectedIndex =
                    (int)assignments[AssignmentsListBox.SelectedIndex].Priority;

                // Video, measurement graph and pushpins are reset so that data from the previously
                // selected assignment is not shown.
                ImageElement.Source = null;
                MeasurementDataGrid.Children.Clear();
                measurementGraph = new Graph(MeasurementDataGrid);
                mapController.AddAllPushpins(assignments);

                LoadAllTextMessagesFromSelectedItem();
            }
        }

        /// <summary>
        /// Takes the selected assignment for handling, switches the handle button and menu item to release the assignment
        /// and enables the controls of the assignment.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleAssigment_Click(object sender, RoutedEventArgs e)
        {
            
            if (AssignmentsListBox.SelectedItem == null)
            {
                MessageBox.Show("Valitse ensin tehtävä!", "Huomio!", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            if (((Assignment) AssignmentsListBox.SelectedItem).State == Assignment.States.Finalized)
            {
                MessageBox.Show("Käsiteltyä tehtävää ei voi ottaa käsittelyyn!", "Virhe!", MessageBoxButton.OK,
                    MessageBoxImage.Error);
                return;

            }

            if (((Assignment) AssignmentsListBox.SelectedItem).State == Assignment.States.InProgress)
            {
                if (MessageBox.Show("Tehtävä, jota yrität ottaa käsittelyyn, on jo käsittelyssä. Oletko varma, että haluat ottaa tehtävän käsittelyyn?", "Varoitus!", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
                    return;
            }

            if (!((Assignment) AssignmentsListBox.SelectedItem).ClientConnected)
            {
                MessageBox.Show("Tehtävää ei voitu ottaa käsittelyyn, koska puhelin on katkaissut yhteyden.", "Virhe!",MessageBoxButton.OK);
                return;
            }

            assigmentActive = true;
            assignments[AssignmentsListBox.SelectedIndex].IsHandler = true;
            ownAssignment = assignments[AssignmentsListBox.SelectedIndex];
            
            // Subscribed once, however often an assignment is taken, so audio is enabled once, and
            // before the take starts, so its event is not missed.
            connection.AssignmentTakenForHandlingEvent -= connection_AssignmentTakenForHandlingEvent;
            connection.AssignmentTakenForHandlingEvent += connection_AssignmentTakenForHandlingEvent;
            // Taking the assignment on the service runs on a separate thread, so the UI does not
            // wait for the call.
            var thr = new Thread(connection.ProcessAssignment);
            thr.Start(ownAssignment);
            ownAssignment.IsHandler = true;

            // The same button and menu item switch between taking and releasing; the old handler
            // is removed so one click does not fire both.
            HandleAssignmentButton.Click -= HandleAssigment_Click;
            HandleAssignmentMenuItem.Click -= HandleAssigment_Click;
            HandleAssignmentButton.Click += UnHandleAssignmentButton_Click;
            HandleAssignmentMenuItem.Click += UnHandleAssignmentButton_Click;
            HandleAssignmentButton.Content = "Lopeta käsittely";
            HandleAssignmentMenuItem.Header = "Lopeta käsittely";
            ControlsStackPanel.IsEnabled = true;
            GetLocationButton.IsEnabled = true;
            getVideoButton.IsEnabled = true;
            ChatSendButton.IsEnabled = true;
            CenterMapButton.IsEnabled = true;
            ChatTextBox.IsEnabled = true;
        }

        /// <summary>
        /// Audio in both directions starts only once the connection reports that the assignment has
        /// been taken.
        /// </summary>
        void connection_AssignmentTakenForHandlingEvent()
        {
            audioVideoManager.EnableIncomingAudio();
            audioVideoManager.EnableOutgoingAudio();
        }

        /// <summary>
        /// Releases the assignment. Changes all needed control's properties and sets flags accordingly.
        /// </summary>
        private void UnHandleAssignmentButton_Click(object sender, RoutedEventArgs e)
        {
            assigmentActive = false;
            // Video and measurement feeds are stopped while the assignment is still active, before
            // ownAssignment is cleared below.
            if (isVideoPlaying) StopVideoButton_Click(this, new RoutedEventArgs());
            if (isMeasurementPlaying) CancelMeasurementDataFromDevice_Click(this, new RoutedEventArgs());

            // Media is cancelled before the release request is sent.
            connection.CancelAudioVideoMedia();
           
            // This must run before ownAssignment is set to null later in this method.
            assignments.First(x => x.Guid == ownAssignment.Guid).IsHandler = false;
            
            var thr = new Thread(connection.UnProcessAssignment);
            thr.Start(ownAssignment);
            HandleAssignmentButton.Click -= UnHandleAssignmentButton_Click;
            HandleAssignmentButton.Click += HandleAssigment_Click;
            HandleAssignmentMenuItem.Click -= UnHandleAssignmentButton_Click;
            HandleAssignmentMenuItem.Click += HandleAssigment_Click;
            ownAssignment = null;
            HandleAssignmentButton.Content = "Ota tehtävä käsittelyyn";
            HandleAssignmentMenuItem.Header = "Ota tehtävä käsittelyyn";
            ControlsStackPanel.IsEnabled = false;
            GetLocationButton.IsEnabled = false;
            getVideoButton.IsEnabled = false;
            ChatSendButton.IsEnabled = false;
            ChatTextBox.IsEnabled = false;
            ChatInbox.Children.Clear();

            audioVideoManager.DisableIncomingAudio();
            audioVideoManager.DisableOutgoingAudio();


        }

        /// <summary>
        /// Sends request message to device in order to receive new location data.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetMobileUserLocationButton_Click(object sender, RoutedEventArgs e)
        {
            if (assigmentActive) connection.RequestAction(RemoteActionDto.requestShowLocationMap);
        }

        /// <summary>
        /// Sends request message to device in order to start video feed.
        /// </summary>
        private void GetVideoButton_Click(object sender, RoutedEventArgs e)
        {
            if (!assigmentActive) return;
            connection.RequestAudioVideoMedia();
            getVideoButton.Content = "Lopeta videokuva";
            getVideoButton.Click -= GetVideoButton_Click;
            getVideoButton.Click += StopVideoButton_Click;
            isVideoPlaying = true;
        }
        /// <summary>
        /// Sends cancel message to device in order to stop video feed.
        /// </summary>
        private void StopVideoButton_Click(object sender, RoutedEventArgs e)
        {
            connection.CancelOnlyPicture();
            getVideoButton.Content = "Pyydä videokuvaa";
            getVideoButton.Click -= StopVideoButton_Click;
            getVideoButton.Click += GetVideoButton_Click;
            isVideoPlaying = false;
        }
        /// <summary>
        /// Sends a request to service to change the selected assignment's priority. The priority is taken from the clicked menu item,
        /// or from the priority combo box when the button is used.
        /// </summary>
        private void ChangeAssigmentPriority_Click(object sender, RoutedEventArgs e)
        {
            // When a priority menu item is the sender, its Tag holds the priority. When the button
            // is the sender, the cast to MenuItem throws InvalidCastException and the combo box
            // Tag is used instead. With nothing selected, a NullReferenceException ends the
            // handler without a request.
            try
            {
                connection.ChangePriority((Assignment) AssignmentsListBox.SelectedItem,
                    (Assignment.priorities) Convert.ToInt32(((MenuItem) sender).Tag));
            }
            catch (InvalidCastException)
            {
                connection.ChangePriority((Assignment) AssignmentsListBox.SelectedItem,
                    (Assignment.priorities) Convert.ToInt32(((ComboBoxItem) ChangeAssigmentPriorityComboBox.SelectedItem).Tag));
            }
            catch (NullReferenceException)
            {
               
            }
        }

       /// <summary>
       /// Sends request message to device in order to start receiving measurement data.
       /// </summary>
        private void RequestMeasurementDataFromDevice_Click(object sender, RoutedEventArgs e)
        {
            if (!assigmentActive) return;
            connection.RequestAction(RemoteActionDto.requestInstrumentList);
            MeasurementDataExpander.IsExpanded = true;
            // A new stream starts with a header again, so the first-packet flag is reset before
            // requesting data.
            FirstMeasurementPacket = true;
            MeasurementDataGrid.Children.Clear();
            measurementGraph = new Graph(MeasurementDataGrid);

            try
            {
                connection.RequestMeasurementData(new MeasurementInstrumentDto());
                RequestMeasurementDataButton.Content = "Lopeta";
                RequestMeasurementDataButton.Click -= RequestMeasurementDataFromDevice_Click;
                RequestMeasurementDataButton.Click += CancelMeasurementDataFromDevice_Click;
                isMeasurementPlaying = true;
            }
            catch (Exception)
            {
               
            }

        }
        /// <summary>
        /// Sends cancel message to device in order to stop measurement data feed.
        /// </summary>
        private void CancelMeasurementDataFromDevice_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                connection.CancelMeasurementData(new MeasurementInstrumentDto());
                RequestMeasurementDataButton.Content = "Pyydä";
                RequestMeasurementDataButton.Click -= CancelMeasurementDataFromDevice_Click;
                RequestMeasurementDataButton.Click += RequestMeasurementDataFromDevice_Click;
                isMeasurementPlaying = false;
            }
            catch (Exception)
            {
               
            }
        }

        // Event method from connection.receiver when measurement data is received.
        // Will transform the received bytes to points in graph.
        private void MeasurementDataReceived(object sender, EventArgs e, MeasurementInstrumentDto instrument, byte[] measurementData, int dataSamplesPerSecond)
        {
            // The graph rate is given in bytes, not samples: for example 100 samples per second of
            // 2 bytes each is 200 bytes per second.
            measurementGraph.SetBytesPerSecond(dataSamplesPerSecond * instrument.DataSampleSize);
            // The header is skipped only in the first packet of a stream, unless the instrument
            // repeats it in every packet. With a 4-byte header and 20-byte packets, the first
            // packet gives 16 points and later packets give 20 each.
            var headerLength = (FirstMeasurementPacket || instrument.HeaderRepeatsOnEveryPacket) ? instrument.DataHeaderLength : 0;
            for (var a = headerLength; a < measurementData.Length; a++)
            {
                measurementGraph.AddPoint(measurementData[a]);
            }
            measurementGraph.ScrollToEnd();
            FirstMeasurementPacket = false;
        }

        /// <summary>
        /// Sends the typed text message to the device of the active assignment.
        /// </summary>

        private void ChatSendButton_Click(object sender, RoutedEventArgs e)
        {
            // Empty text is not sent, and nothing is sent unless an assignment is being handled.
            if (ChatTextBox.Text.Length == 0 || !assigmentActive) return;
            connection.SendTextMessage(ChatTextBox.Text);
            // The text box is cleared only after the message has been handed to the connection.
            ChatTextBox.Text = "";
        }

        // Event method when video frame has been received and converted.
        private void IncomingPictureHandler(object sender, byte[] image)
        {      
            if (image == null) return;

            BitmapImage bitmapSource = null;
            // Using the Dispatcher adds the processing of the task into the application-thread -> enables acquiring controls' fields 
            Application.Current.Dispatcher.Invoke(() =>
            {
                try
                {
                    using (var stream = new MemoryStream(image))
                    {
                        bitmapSource = new BitmapImage();
                        bitmapSource.BeginInit();
                        // OnLoad reads the whole image during EndInit, so the MemoryStream can be
                        // disposed at the end of the using block.
                        bitmapSource.CacheOption = BitmapCacheOption.OnLoad;
                        bitmapSource.StreamSource = stream;
                        bitmapSource.EndInit();
                        // Freezing makes the bitmap read-only and usable from threads other than
                        // the one that created it.
                        bitmapSource.Freeze();
                    }

                   this.ImageElement.Source = bitmapSource;

                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.WriteLine("MainWindow IncomingPictureHandler"  + e.ToString());
                }
                
            });
        }

        /// <summary>
        /// Text message method that sends a text message to user when enter is pressed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChatTextBox_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Pressing Return in the text box sends the message the same way as the send button.
            if(e.Key == System.Windows.Input.Key.Return)
                ChatSendButton_Click(this, new RoutedEventArgs());
        }


        /// <summary>
        /// Method for rotating video feed 90 degrees clock wise.
        /// </summary>
        private void RotateVideoToLeftButton_Click(object sender, RoutedEventArgs e)
        {
            if (!assigmentActive) return;
            angle += 90;

            TransformGroup transformGroup = new TransformGroup();

            // The image is rotated around its centre: it is moved so the centre is at the origin,
            // rotated, then moved back. The angle adds up across clicks, so 90, 180 and so on,
            // with no wrap at 360.
            transformGroup.Children.Add(new TranslateTransform(-ImageElement.ActualWidth / 2, -ImageElement.ActualHeight / 2));
            transformGroup.Children.Add(new RotateTransform(angle));
            transformGroup.Children.Add(new TranslateTransform(ImageElement.ActualWidth / 2, ImageElement.ActualHeight / 2));

            ImageElement.RenderTransform = transformGroup;
        }

        /// <summary>
        /// Method for rotating video feed anti clock wise.
        /// </summary>
        private void RotateVideoToRightButton_Click(object sender, RoutedEventArgs e)
        {
            if (!assigmentActive) return;

            // A negative angle turns the image anticlockwise in WPF.
            angle -= 90;

            TransformGroup transformGroup = new TransformGroup();

            transformGroup.Children.Add(new TranslateTransform(-ImageElement.ActualWidth / 2, -ImageElement.ActualHeight / 2));
            transformGroup.Children.Add(new RotateTransform(angle));
            transformGroup.Children.Add(new TranslateTransform(ImageElement.ActualWidth / 2, ImageElement.ActualHeight / 2));

            ImageElement.RenderTransform = transformGroup;
        }

        private void SettingsMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // A new settings window is created on each click; only the latest one is kept for
            // closing on exit.
            settingsWindow = new SettingsWindow();
            settingsWindow.Show();
        }

        private void MeasurementDataExpander_Collapsed(object sender, RoutedEventArgs e)
        {
            MeasurementDataExpander.Header = "Avaa";
        }

        private void MeasurementDataExpander_Expanded(object sender, RoutedEventArgs e)
        {
            MeasurementDataExpander.Header = "Piilota";
        }

    
    }

    /// <summary>
    /// Class that creates a new window with only the map. This window can be moved to screen that provides more workspace.
    /// </summary>
    public partial class MapWindow
    {
        /// <summary>
        /// The map window opens centred on the given location at the given zoom level.
        /// </summary>
        public MapWindow(Location location, int zoomLevel)
        {
            InitializeComponent();
            Map.Center = location;
            Map.ZoomLevel = zoomLevel;
        }
    }
}
