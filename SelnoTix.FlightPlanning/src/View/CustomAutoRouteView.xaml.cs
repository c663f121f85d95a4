/*
 * Dialog window for custom auto-route settings that receives its AutoRouteViewModel through the
 * ASChildWindowBase constructor and closes when Cancel is clicked.
 */
using SelnoTix.UIUtilities.ASChildWindowBase;
using SelnoTix.FlightPlanning.ViewModel;

using System.Windows;

namespace SelnoTix.FlightPlanning.View
{
    /// <summary>
    /// Interaction logic for CustomAutoRouteView.xaml
    /// </summary>
    public partial class CustomAutoRouteView : ASChildWindowBase
	{
		public CustomAutoRouteView(AutoRouteViewModel viewModel) : base(viewModel)
		{
			InitializeComponent();
		}

        /// <summary>
        /// Only closes the window; this handler itself does nothing with the view model.
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
