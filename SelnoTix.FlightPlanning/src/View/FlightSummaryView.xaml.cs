/*
 * Summary view built on FlightViewBase; its constructor attaches a ZoomExtension to the main grid,
 * passing the SummaryViewZoom value from the application settings.
 */
using System.Windows.Controls;

namespace SelnoTix.FlightPlanning.View
{
    /// <summary>
    /// Interaction logic for FlightSummaryView.xaml
    /// </summary>
    public partial class FlightSummaryView : FlightViewBase
    {
        public FlightSummaryView()
        {
            InitializeComponent();
            this.ZoomExtension = new ZoomExtension(MainGrid, Properties.Settings.Default.SummaryViewZoom);

        }
    }
}
