/*
 * Code-behind for the ATC info form that moves keyboard focus to the number-of-aircraft box once
 * the control has loaded.
 */
using System.Windows;
using System.Windows.Controls;

namespace SelnoTix.FlightPlanning.View
{
    /// <summary>
    /// Interaction logic for FlightATCInfoView.xaml
    /// </summary>
    public partial class FlightATCInfoView : UserControl
    {
        public FlightATCInfoView()
        {
            InitializeComponent();
            // Focus is set on Loaded rather than in the constructor, because an element must be in
            // the visual tree before it can take focus.
            Loaded += FlightATCInfoView_Loaded;
        }

        void FlightATCInfoView_Loaded(object sender, RoutedEventArgs e)
        {
            NumberOfAircraftsBox.Focus();
        }
    }
}
