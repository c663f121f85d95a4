using System.Windows.Controls;

namespace SelnoTix.EtopsAreaManager
{
    /// <summary>
    /// The ETOPS areas page: the list of areas, and the selected one's name and airports with the
    /// airport search that adds to them (Delete removes the selected airports).
    /// </summary>
    public partial class EtopsAreaView : UserControl
    {
        public EtopsAreaView()
        {
            InitializeComponent();
        }
    }
}
