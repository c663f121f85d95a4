/*
 * Code-behind for the mass-and-balance view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace TELSANIA.SelnoTix.MassAndBalance.View
{
    public partial class MassAndBalanceView : UserControl
    {
        public MassAndBalanceView()
        {
            InitializeComponent();
        }
    }
}
