/*
 * Chooses the fuel-burn-per-hour cell style for a cruise performance row, editable or read-only
 * according to the row's IsFuelBurnEditable flag.
 */
using System.Windows;
using System.Windows.Controls;
using SelnoTix.UIUtilities.AircraftViewer.CruiseProfiles;
namespace SelnoTix.UIUtilities.AircraftViewer.StyleSelectors
{
    public class PerformanceDataFuelBurnPerHourCellStyleSelector : StyleSelector
    {
        public Style EditableCellStyle { get; set; }
        public Style ReadOnlyCellStyle { get; set; }

        public override Style SelectStyle(object item, DependencyObject container)
        {
            if (item is AircraftViewerCruisePerformanceData performanceData)
            {
                return performanceData.IsFuelBurnEditable
                    ? EditableCellStyle
                    : ReadOnlyCellStyle;
            }

            // Items that are not cruise rows get null, leaving the container's default style in
            // place.
            return null;
        }
    }
}
