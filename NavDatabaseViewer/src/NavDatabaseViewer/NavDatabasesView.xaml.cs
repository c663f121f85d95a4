using System.Windows.Controls;

namespace NavDatabaseViewer
{
    /// <summary>
    /// Interaction logic for NavDatabasesView.xaml
    /// </summary>
    public partial class NavDatabasesView : UserControl
    {
        /// <summary>
        /// Code-behind only builds the view; layout and bindings live in the markup.
        /// </summary>
        public NavDatabasesView()
        {
            // Must run first, since it creates the elements declared in the markup.
            InitializeComponent();
        }
    }
}
