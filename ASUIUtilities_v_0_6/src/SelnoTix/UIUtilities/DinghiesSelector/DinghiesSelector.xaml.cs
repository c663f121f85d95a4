/*
 * Builds the control from its markup and replaces a null data context with a new aircraft viewer
 * view model over fresh aircraft data.
 */
using System.Windows;
using System.Windows.Controls;
using SelnoTix.UIUtilities.AircraftViewer;
using SelnoTix.UIUtilities.AircraftViewer.AircraftData;

namespace SelnoTix.UIUtilities.DinghiesSelector
{
    /// <summary>
    /// DinghiesSelector.xaml 的交互逻辑
    /// </summary>
    public partial class DinghiesSelector
    {

        public DinghiesSelector()
        {
            InitializeComponent();
        }
        
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (DataContext == null)
            {
                // Setting this raises the change again, but the context is then non-null, so the
                // check ends the cycle.
                DataContext = new AircraftViewerViewModel(new AircraftViewerAircraftData());
            }
        }
    }
}
