/*
 * Code-behind for the flight ATC information user control, with no logic beyond loading its XAML
 * markup in the constructor.
 */
using System.Windows.Controls;
using SelnoTix.FlightPlanning.ViewModel;

namespace SelnoTix.FlightPlanning.View
{
    /// <summary>
    /// Interaction logic for FlightATCInfoWrap.xaml
    /// </summary>
    public partial class FlightATCInfoWrap : UserControl
    {
        public FlightATCInfoWrap()
        {
            InitializeComponent();
        }
    }
}
