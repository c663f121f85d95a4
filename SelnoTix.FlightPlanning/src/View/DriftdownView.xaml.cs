/*
 * Code-behind for the driftdown user control, with no logic beyond loading its XAML markup in the
 * constructor.
 */
using System.Windows;
using System.Windows.Controls;

namespace SelnoTix.FlightPlanning.View
{
    /// <summary>
    /// Interaction logic for DriftdownView.xaml
    /// </summary>
    public partial class DriftdownView : UserControl
    {
        public DriftdownView()
        {
            InitializeComponent();
        }
    }
}
