/*
 * Settings window with two previews: a list holding one Assignment built from the urgent check box
 * and the state combo box, and a graph with random points. Changing the state combo box records
 * keys in its own Settings instance, and only the Save button writes them to disk.
 */
using System;
using System.Windows;

namespace Hake_WPF
{
    using System.Windows.Controls;
    using GraphClass;


    /// <summary>
    /// Interaktionslogik für SettingsWindow.xaml
    /// </summary>
    public partial class SettingsWindow : Window
    {
        private Settings settings = new Settings();

        public SettingsWindow()
        {
            InitializeComponent();
            // Each state ComboBoxItem Tag must be an integer string, because it is parsed and cast
            // to Assignment.States.
            PreviewListBox.ItemsSource = new System.Collections.ObjectModel.ObservableCollection<Assignment>()
            {
                new Assignment("0", System.DateTime.Now, ((UrgentCheckBox.IsChecked.Value) ? Assignment.priorities.Urgent : Assignment.priorities.NotUrgent), (Assignment.States)int.Parse(((ComboBoxItem)StateComboBox.SelectedItem).Tag.ToString()))
            };


            Graph graph = new Graph(GraphPreviewGrid);
            int i = 0;
            Random rnd = new Random();
            // Adds 15 points; rnd.Next(0, 255) gives values from 0 to 254.
            while(i<15){

                graph.AddPoint(rnd.Next(0, 255));
                i++;
            }
        }

        private void PreviewListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the selection keeps the preview item from staying selected.
            PreviewListBox.SelectedIndex = -1;
        }

        private void StateComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // RemovedItems is empty on the first selection, so nothing is recorded then.
            if(e.RemovedItems.Count == 0) return;
            if (((ComboBoxItem)e.RemovedItems[0]).Tag.ToString().Equals("0") && UrgentCheckBox != null && UrgentCheckBox.IsChecked.Value)
                settings.AddOrUpdate(Settings.NEWURGENTSTATECOLOR, "");
            // The key is the Tag of the state being left plus "State", so Tag "2" gives "2State".
            settings.AddOrUpdate(((ComboBoxItem)e.RemovedItems[0]).Tag.ToString() + "State", "");
        }

        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            settings.Save();
        }
    }
}
