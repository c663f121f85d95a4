using System.Windows.Controls;


namespace SelnoTix.FlightPlanning.View
{
    /// <summary>
    /// Interaction logic for SaveRouteView.xaml
    /// </summary>
    public partial class SaveRouteView : UserControl
    {
        public SaveRouteView()
        {
            // Creates VariantTextBox, declared internal so code in this assembly can read the
            // route variant.
            InitializeComponent();
        }
    }
}
