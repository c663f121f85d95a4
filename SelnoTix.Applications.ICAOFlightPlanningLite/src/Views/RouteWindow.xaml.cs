/*
 * A WPF user control that publishes its own visibility as a dependency property and sets it to
 * Hidden when its button is clicked.
 */
using System.Windows;
using System.Windows.Controls;


namespace SelnoTix.Applications.ICAOFlightPlanningLite.Views
{
    public partial class RouteWindow : UserControl
    {
        /// <summary>
        /// Defaults to Visible, so the control shows until a binding or setter changes it.
        /// </summary>
        public static readonly DependencyProperty RouteWindowVisibilityProperty =
        DependencyProperty.Register("RouteWindowVisibility", typeof(Visibility), typeof(RouteWindow), new FrameworkPropertyMetadata(Visibility.Visible));

        public RouteWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// WPF bindings call GetValue and SetValue directly, so extra logic added to this wrapper
        /// would not run for bound changes.
        /// </summary>
        public Visibility RouteWindowVisibility
        {
            get { return (Visibility)GetValue(RouteWindowVisibilityProperty); }
            set { SetValue(RouteWindowVisibilityProperty, value); }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Setting the dependency property rather than hiding the control directly lets
            // anything bound to RouteWindowVisibility see the close.
            RouteWindowVisibility = Visibility.Hidden;
        }
    }
}
