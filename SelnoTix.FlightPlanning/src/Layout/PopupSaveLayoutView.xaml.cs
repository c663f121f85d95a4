using System.Windows.Controls;

namespace SelnoTix.FlightPlanning.Layout
{
    /// <summary>
    /// The popup in which the user names the screen layout to save.
    /// </summary>
    public partial class PopupSaveLayoutView : UserControl
    {
        public PopupSaveLayoutView(PopupSaveLayoutViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
