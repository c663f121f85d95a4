/*
 * Hosts the dialog for editing other info: the constructor binds the given view model as data
 * context and subscribes to its OK and cancel events, and each handler sets the dialog result and
 * closes the window.
 */
using SelnoTix.Applications.ICAOFlightPlanningLite.ViewModels;
using System.Windows;

namespace SelnoTix.Applications.ICAOFlightPlanningLite.Views
{
	public partial class EditOtherInfoWindow : SelnoTix.UIUtilities.ASChildWindowBase.ASChildWindowBase
	{
		public EditOtherInfoWindow(EditOtherInfoViewModel viewModel)
		{
			InitializeComponent();

			this.DataContext = viewModel;

			viewModel.OkRequested += ViewModel_OkRequested;
			viewModel.CancelRequested += ViewModel_CancelRequested;
		}

		private void ViewModel_OkRequested(object sender, System.EventArgs e)
		{
			// True marks acceptance for the caller; the cancel path sets false instead.
			this.DialogResult = true;
			this.Close();
		}

		private void ViewModel_CancelRequested(object sender, System.EventArgs e)
		{
			this.DialogResult = false;
			this.Close();
		}
	}
}
