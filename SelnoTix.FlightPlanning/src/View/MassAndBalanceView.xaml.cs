
/*
 * Code-behind for the mass and balance view that attaches zoom handling to its grid.
 */
namespace SelnoTix.FlightPlanning.View
{
    /// <summary>
    /// Interaction logic for MassAndBalanceView.xaml
    /// </summary>
    public partial class MassAndBalanceView
    {
        public MassAndBalanceView()
        {
            InitializeComponent();
            // The initial zoom is read from the BorderIntersectionViewZoom setting.
            ZoomExtension = new ZoomExtension(ZoomGrid, Properties.Settings.Default.BorderIntersectionViewZoom);
        }
    }
}
