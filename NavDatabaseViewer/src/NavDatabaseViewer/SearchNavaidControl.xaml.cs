using System.Windows.Controls;

namespace NavDatabaseViewer
{
    /// <summary>
    /// Picks the two navaids whose common airways AirwaysViewModel lists.
    /// </summary>
    public partial class SearchNavaidControl : UserControl
    {
        public SearchNavaidControl()
        {
            InitializeComponent();
        }
    }
}
