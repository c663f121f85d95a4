using System;
using System.IO;
using SelnoTix.RouteEditor.ViewModel.Helpers;
using System.Windows;
using System.Windows.Controls;

namespace SelnoTix.RouteEditor.View
{
    /// <summary>
    /// Interaction logic for EditRouteView.xaml
    /// </summary>
    public partial class EditRouteView : UserControl
    {
        public EditRouteView()
        {
            // The named TextBoxes exist only after InitializeComponent, so the paste handler must
            // be attached afterwards.
            InitializeComponent();

            //Handle pasting...
            DataObject.AddPastingHandler(ATCRouteTextBox, OnAtcRoutePaste);
        }

        /// <summary>
        /// OnAtcRoutePaste is an eventhandler for pasting into the ATC route textbox. It removes
        /// carriage returns (whereever possible) and eventual double spaces. Without this undesirable
        /// results are obtained when editing, deleting waypoints and deleting texts.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">the DataObjectPastingEventHandler</param>
        private void OnAtcRoutePaste(object sender, DataObjectPastingEventArgs e)
        {
            //Only handles pasting of text
            bool isText = e.SourceDataObject.GetDataPresent(DataFormats.UnicodeText, true);
            if (!isText) { return; }

            //Get the text from the clipboard
            var text = e.SourceDataObject.GetData(DataFormats.UnicodeText) as string;
            // An empty or non-string paste leaves the default paste untouched.
            if (string.IsNullOrEmpty(text)) { return; }

            //And get the textbox to which pasting are done
            var textBox = sender as TextBox;
            if (textBox == null) { return; }

            //We want the text that `precedes` and `succeeds` the cursor position
            //(or selection).
            var leftText = ""; //default to nothing on the left
            var rightText = textBox.Text; //default to all text in the textbox on the right
            // With the caret at 0 the defaults already hold: nothing left, everything right.
            if (textBox.CaretIndex > 0)
            {
                leftText = textBox.Text.Substring(0, textBox.CaretIndex); //text left to cursor
                rightText = textBox.Text.Substring(textBox.CaretIndex); //text right to cursor
            }
            //overwrite selection (ctrl +a)
            var selectedText = textBox.SelectedText;
            if (!string.IsNullOrEmpty(selectedText))
            {
                // Removes only the selection itself, keeping the text on either side of it.
                leftText = textBox.Text.Substring(0, textBox.SelectionStart);
                rightText = textBox.Text.Substring(textBox.SelectionStart + textBox.SelectionLength);
            }

            //Now clean the text to paste. First replace all carriage returns with spaces
            text = text.Replace(Environment.NewLine, " ");
            //Then replace all double space with single space - adding new text doesn't
            //"inherit" double spaces
            text = text.Replace("  ", " ");
            //Then trim all spaces trailing the text - otherwise it seems that an extra 
            //empty waypoint will be added when some of the arithmetic operations aren't 
            //performed until the route is saved, and thus editing in the map isn't possible
            text = text.TrimEnd();
            // Caret goes just after the cleaned paste, e.g. leftText "EHAM " (5) plus "DCT LOPIK"
            // (9) gives 14.
            var caretIndex = leftText.Length + text.Length;

            //Now overwrite the paste action with the cleaned text and set caret
            e.CancelCommand();
            // Replaces the whole text, so the pasted span lands between leftText and rightText;
            // the caret is set after this because assigning Text moves it to the start.
            textBox.Text = leftText + text + rightText;
            textBox.CaretIndex = caretIndex;
        }

        private void EditRouteView_OnUnloaded(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as ViewModel.EditRouteViewModel;
            if (vm == null) { return; }
            // Each unload overwrites the file with the selected aircraft's name; a null
            // SelectedAircraft would throw here.
            File.WriteAllText(LastUsedSettingsHelper.GetLastUsedAircraftFileName(true), vm.SelectedAircraft.Name);
        }

        private void EditRouteView_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            // Runs on every DataContext change, so each newly loaded route starts with the
            // departure field focused.
            DepartureAirportTextBox.Focus();
        }
    }
}
