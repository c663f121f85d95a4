/*
 * Selector control that, whenever its data context becomes null, replaces it with a view model
 * wrapping a newly constructed aircraft data object.
 */
using SelnoTix.UIUtilities.AircraftViewer;
using System.Windows;

namespace SelnoTix.UIUtilities.SurvivalEquipmentSelector
{
    public partial class SurvivalEquipmentSelector : EditableViewerControl.EditableViewerControl
    {
        public SurvivalEquipmentSelector()
        {
            InitializeComponent();
        }
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // If the assignment raises this handler again, the context is no longer null, so no
            // second replacement or recursion occurs.
            if (DataContext == null) DataContext = new AircraftViewerViewModel(new AircraftViewer.AircraftData.AircraftViewerAircraftData());
        }
    }
}
