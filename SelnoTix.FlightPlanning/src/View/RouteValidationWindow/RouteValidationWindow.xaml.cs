/*
 * Shows the route validation view as a child window.
 */
using System.Windows;
using System.Windows.Controls;
using SelnoTix.FlightPlanning.ViewModel;
using SelnoTix.FlightPlanningViewBaseClasses;
using SelnoTix.UIUtilities.ASChildWindowBase;

namespace SelnoTix.FlightPlanning.View.RouteValidationWindow
{
    /// <summary>
    /// Interaction logic for RouteValidationWindow.xaml
    /// </summary>
    public partial class RouteValidationWindow : ASChildWindowBase
    {
        /// <summary>
        /// Unlike the other child windows, the view model is not passed to the base constructor; it
        /// reaches the view only through DataContext.
        /// </summary>
        public RouteValidationWindow(RouteValidationViewModel routeValidationViewModel)
        {
            InitializeComponent();
            DataContext = routeValidationViewModel;
        }
    }
}
