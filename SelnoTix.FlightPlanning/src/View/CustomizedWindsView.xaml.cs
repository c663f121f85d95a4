/*
 * Code-behind for the customized winds user control; its constructor only loads the control's XAML
 * markup.
 */
using SelnoTix.FlightPlanning.ViewModel;
using System.Windows.Controls;

namespace SelnoTix.FlightPlanning.View
{
    public partial class CustomizedWindsView : UserControl
    {
        public CustomizedWindsView()
        {
            InitializeComponent();
        }     
    }
}
