/*
 * Builds the control from its markup and, when its data context is null, fills it with a new
 * aircraft viewer view model over fresh aircraft data.
 */
using System.Windows;
using System.Windows.Controls;
using SelnoTix.UIUtilities.AircraftViewer;
using SelnoTix.UIUtilities.AircraftViewer.AircraftData;

namespace SelnoTix.UIUtilities.LifeJacketsSelector
{
    /// <summary>
    /// LifeJacketsSelector.xaml 的交互逻辑
    /// </summary>
    public partial class LifeJacketsSelector
    {
        public LifeJacketsSelector()
        {
            InitializeComponent();
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (DataContext == null)
            {
                // Assigning here raises the change again, but the null check then fails, so it
                // does not repeat.
                DataContext = new AircraftViewerViewModel(new AircraftViewerAircraftData());
            }
        }
    }
}
