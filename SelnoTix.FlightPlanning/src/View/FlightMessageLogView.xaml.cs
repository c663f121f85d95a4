using System.Windows.Controls;

namespace SelnoTix.FlightPlanning.View
{
    /// <summary>
    /// Interaction logic for FlightMessageLogView.xaml
    /// </summary>
    public partial class FlightMessageLogView : UserControl
    {
        public FlightMessageLogView()
        {
            // Builds the visual tree declared in FlightMessageLogView.xaml; no further setup here.
            InitializeComponent();
        }
    }
}
