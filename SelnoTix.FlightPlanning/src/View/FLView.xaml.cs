/*
 * Code-behind for the flight level user control, with no logic beyond loading its XAML markup in
 * the constructor.
 */
using System.Windows;
using System.Windows.Controls;
using SelnoTix.UIUtilities.ASFLSelector;

namespace SelnoTix.FlightPlanning.View
{
    /// <summary>
    /// Interaction logic for FLView.xaml
    /// </summary>
    public partial class FLView : UserControl
    {
        public FLView()
        {
            InitializeComponent();
        }

    }
}
