/*
 * WPF user control that loads its markup when constructed and lets a caller detach its bindings
 * through onClose.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace SelnoTix.FlightPlanning.View
{
    public partial class RunwayAnalysisPreviewView : UserControl
    {
        public RunwayAnalysisPreviewView()
        {
            InitializeComponent();
        }

        public void onClose()
        {
            // Clears only bindings set on this control itself, not those on its child elements.
            BindingOperations.ClearAllBindings(this);
        }
    }
}
