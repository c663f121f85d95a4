/*
 * Code-behind of the aircraft editor view; it only loads the XAML-defined content.
 */
using System.Windows.Controls;

namespace AircraftEditor.View
{
    public partial class AircraftEditorView : UserControl
    {
        public AircraftEditorView()
        {
            InitializeComponent();
        }
    }
}
