using System.Windows.Controls;
using System.Windows.Input;

namespace SelnoTix.AcuKwikViewer
{
    /// <summary>
    /// The AC-U-KWIK page: the airport codes typed (sent to the view model on Enter or when the
    /// box loses focus) and the PDF fetched for them.
    /// </summary>
    public partial class AcuKwikViewerView : UserControl
    {
        public AcuKwikViewerView()
        {
            InitializeComponent();
        }

        private void ICAOCodesTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                ICAOCodesTextBox.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
            }
        }
    }
}
