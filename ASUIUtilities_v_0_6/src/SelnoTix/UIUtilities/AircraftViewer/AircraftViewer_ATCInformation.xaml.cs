using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;
using SelnoTix.UIUtilities.EditableViewerControl;
using SelnoTix.UIUtilities.AircraftViewer.AircraftData;

namespace SelnoTix.UIUtilities.AircraftViewer
{
    /// <summary>
    /// Viewer tab showing ATC information of aircraft
    /// </summary>
    public partial class AircraftViewer_ATCInformation : EditableViewerControl.EditableViewerControl
    {
        #region Constructors

        public AircraftViewer_ATCInformation() : base()
        {
            // Removing the handler before adding it keeps it attached only once, so a second
            // subscription cannot run the null check twice per change.
            DataContextChanged -= OnDataContextChanged;
            DataContextChanged += new DependencyPropertyChangedEventHandler(OnDataContextChanged);
            InitializeComponent();
        }

        /// <summary>
        /// Event to handle the correct assignment of an aircraft data object to the ViewModel as soon the DataContext for this control is found to be null
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Whenever the DataContext becomes null, including when a parent clears it, a fresh
            // view model with empty aircraft data replaces it, so bindings always have a source.
            if (DataContext == null)
                DataContext = new AircraftViewerViewModel(new AircraftViewerAircraftData());
        }

        #endregion Constructors

        #region ATC Information

        #region private regex

        /// <summary>
        /// The pattern is unanchored and tested against one composition at a time; typed input is
        /// usually one character, so it acts as a per-character letter-or-digit filter.
        /// </summary>
        static readonly Regex IsValidATCIdentRegEx = new Regex("[a-zA-Z0-9]");

        static readonly Regex IsValidATCTypeOfAircraftRegEx = new Regex("[a-zA-Z0-9]");

        static readonly Regex IsValidATCColorAndMarkingsRegEx = new Regex("[a-zA-Z0-9]");

        static readonly Regex IsValidATCRemarksRegEx = new Regex("[a-zA-Z0-9]");
        #endregion private regex

        #region eventhandler

        /// <summary>
        /// validates the input for a well formed ATCIdent (alpha nummeric characters)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ATCIdentValidation(object sender, TextCompositionEventArgs e)
        {
            // Only text boxes are filtered; input from any other sender passes through unchanged.
            if (!(sender is TextBox))
                return;

            // Setting Handled to true drops the typed text before the box sees it. Pasted text and
            // spaces do not pass through this check and are not filtered here.
            e.Handled = !IsValidATCIdentRegEx.IsMatch(e.Text);
        }

        /// <summary>
        /// validates the input for a the type of aircraft (alpha nummeric characters)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ATCTypeOfAircraftValidation(object sender, TextCompositionEventArgs e)
        {
            if (!(sender is TextBox))
                return;

            e.Handled = !IsValidATCTypeOfAircraftRegEx.IsMatch(e.Text);
        }

        /// <summary>
        /// validates the input for color and markings (alpha nummeric characters)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ATCColorAndMarkingsValidation(object sender, TextCompositionEventArgs e)
        {
            if (!(sender is TextBox))
                return;

            e.Handled = !IsValidATCColorAndMarkingsRegEx.IsMatch(e.Text);
        }

        /// <summary>
        /// validates the input for remarks (alpha nummeric characters)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ATCRemarksValidation(object sender, TextCompositionEventArgs e)
        {
            if (!(sender is TextBox))
                return;

            e.Handled = !IsValidATCRemarksRegEx.IsMatch(e.Text);
        }

        #endregion eventhandler

        #endregion ATC Information
    }
}
