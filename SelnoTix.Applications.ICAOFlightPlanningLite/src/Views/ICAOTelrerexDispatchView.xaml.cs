/*
 * Code-behind for a user control that only loads its XAML-defined content.
 */
using System.Windows.Controls;

namespace SelnoTix.Applications.ICAOFlightPlanningLite.Views
{
    public partial class ICAOTelrerexDispatchView : UserControl
	{
		public ICAOTelrerexDispatchView()
		{
			InitializeComponent();
		}
	}
}
