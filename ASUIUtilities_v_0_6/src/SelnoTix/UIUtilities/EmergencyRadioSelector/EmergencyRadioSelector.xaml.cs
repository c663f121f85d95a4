/*
 * Loads the control's markup and, whenever its data context is null, gives it a new aircraft
 * viewer view model wrapping new aircraft data.
 */
using System.Windows;
using System.Windows.Controls;
using SelnoTix.UIUtilities.AircraftViewer;
using SelnoTix.UIUtilities.AircraftViewer.AircraftData;

namespace SelnoTix.UIUtilities.EmergencyRadioSelector
{
    /// <summary>
    /// EmergencyRadioSelector.xaml 的交互逻辑
    /// </summary>
    public partial class EmergencyRadioSelector
    {
        public EmergencyRadioSelector()
        {
            InitializeComponent();
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (DataContext == null)
            {
                // This assignment raises the change once more, where the non-null context skips
                // the branch and stops the cycle.
                DataContext = new AircraftViewerViewModel(new AircraftViewerAircraftData());
            }
        }
    }
}
