using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SelnoTix.UIUtilities.EditableViewerControl;
using SelnoTix.UIUtilities.AircraftViewer.AircraftData;

namespace SelnoTix.UIUtilities.AircraftViewer
{
    /// <summary>
    /// Viewer tab showing text boxes for notes.
    /// </summary>
    public partial class AircraftViewer_Notes : EditableViewerControl.EditableViewerControl
    {
        #region Constructors

        public AircraftViewer_Notes() : base()
        {
            // The named controls only exist after InitializeComponent, so the caret update must
            // follow it.
            InitializeComponent();

            // Then update the UI to show the correct info
            UpdateCaretPosition();
        }

        #endregion Constructors

        #region Aircraft Notes

        private void AircraftNotes_TextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateCaretPosition();
        }

        private void AircraftNotes_KeyUp(object sender, KeyEventArgs e)
        {
            UpdateCaretPosition();
        }

        private void AircraftNotes_GotFocus(object sender, RoutedEventArgs e)
        {
            UpdateCaretPosition();
        }

        private void AircraftNotes_LostFocus(object sender, RoutedEventArgs e)
        {
            UpdateCaretPosition();
        }

        private void AircraftNotes_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            UpdateCaretPosition();
        }

        /// <summary>
        /// Updates the data displayed for the position of the input cursor in the control.
        /// </summary>
        private void UpdateCaretPosition()
        {
            // The status line is filled only while the notes box has focus; on LostFocus it is
            // cleared, and at construction it starts empty.
            if (AircraftNotes.IsFocused)
            {
                // Get the caret index for the 'AircraftNotes` text box
                int caretindex = AircraftNotes.CaretIndex;

                // Get the caret row/line
                int row = AircraftNotes.GetLineIndexFromCharacterIndex(caretindex);

                // Get the caret column
                int col = caretindex - AircraftNotes.GetCharacterIndexFromLineIndex(row);

                // Get the character count
                int count = AircraftNotes.Text.Replace(Environment.NewLine, "").Length;

                // Update display with caret position and char count
                AircraftNotesCaretPosition.Text = String.Format("Line: {0}, Column: {1}, Total characters: {2}", row+1, col+1, count);
            }
            else
            {
                // No text is shown if the control is not focused
                AircraftNotesCaretPosition.Text = "";
            }
        }

        #endregion Aircraft Notes
    }
}
