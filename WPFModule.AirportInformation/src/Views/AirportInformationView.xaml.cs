/*
 * Code-behind for the airport information view; InitializeComponent loads its XAML.
 */
using System.Windows.Controls;

namespace WPFModule.AirportInformation.Views
{
    public partial class AirportInformationView : UserControl
    {
        public AirportInformationView()
        {
            InitializeComponent();
        }
    }
}
