/*
 * Save-route dialog: the view model goes to the base child window, the variant text box gets focus
 * on open, and both buttons close the window.
 */
using System.Windows;
using SelnoTix.FlightPlanning.ViewModel;
using SelnoTix.UIUtilities.ASChildWindowBase;

namespace SelnoTix.FlightPlanning.View.SaveRouteWindow
{
    /// <summary>
    /// Interaction logic for SaveRouteWindow.xaml
    /// </summary>
    public partial class SaveRouteWindow : ASChildWindowBase
    {
        public SaveRouteWindow(SpecificRouteTypeModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
            saveRouteView.VariantTextBox.Focus();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            // This only closes the window, with no saving or DialogResult here, so Save and Cancel
            // act the same in this handler.
            Close();
        }
    }
}
