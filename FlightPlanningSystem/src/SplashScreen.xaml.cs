/*
 * Defines a WPF window whose layout comes from its XAML.
 */
namespace FlightPlanningSystem
{
    using System.Windows;
    
    public partial class SplashScreen : Window
    {
        public SplashScreen()
        {
            // Builds that XAML content; without it the window stays blank.
            InitializeComponent();
        }
    }
}
