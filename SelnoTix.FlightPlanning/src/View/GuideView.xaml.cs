using System.Windows.Controls;

namespace SelnoTix.FlightPlanning.View
{
    /// <summary>
    ///     Interaction logic for GuideView.xaml
    /// </summary>
    public partial class GuideView : UserControl
    {
        public GuideView()
        {
            // Loads GuideView.xaml and creates the field for the named border.
            InitializeComponent();
        }
    }
}
