/*
 * WPF user control whose code-behind only loads the layout declared in its XAML.
 */
using System.Windows.Controls;

namespace NavDatabaseViewer
    {
    /// <summary>
    /// Interaction logic for MaintainAdditionalDistanceControl.xaml
    /// </summary>
    public partial class MaintainAdditionalDistanceControl : UserControl
        {
        public MaintainAdditionalDistanceControl ()
            {
            // Builds the XAML-defined element tree.
            InitializeComponent ();
            }
        }
    }
