using System.Windows.Controls;
using System.Windows;

namespace SelnoTix.UIUtilities.AircraftViewer
{
    /// <summary>
    /// Interaction logic for AircraftViewer.xaml
    /// </summary>
    public partial class AircraftViewer
    {
        public AircraftViewer()
        {
            InitializeComponent();

            // The check runs on every DataContext change, not just the first.
            DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The SIPOD tab sits at index 9. If it is already selected when a view model without
            // ETOPS certifications arrives, the selection falls back to the first tab.
            if (!(e.NewValue is AircraftViewerViewModel viewModel))
                return;

            // SIPOD tab is the 10th tab, it should be opened only if the etops certifications are defined.
            if (MainTabControl.SelectedIndex == 9 && !viewModel.AreEtopsCertificationsDefined)
                MainTabControl.SelectedIndex = 0;
        }
    }
}
