using System.Windows.Controls;

namespace SelnoTix.FlightPlanning.Layout
{
    /// <summary>
    /// The popup in which the user picks a saved screen layout to load.
    /// </summary>
    public partial class PopupLoadLayoutView : UserControl
    {
        public PopupLoadLayoutView(PopupLoadLayoutViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
