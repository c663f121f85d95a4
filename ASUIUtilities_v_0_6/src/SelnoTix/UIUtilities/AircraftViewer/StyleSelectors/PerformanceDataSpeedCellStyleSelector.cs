/*
 * Chooses the speed cell style for a cruise performance row, editable or read-only according to
 * the row's IsSpeedEditable flag.
 */
using System.Windows;
using System.Windows.Controls;
using SelnoTix.UIUtilities.AircraftViewer.CruiseProfiles;
namespace SelnoTix.UIUtilities.AircraftViewer.StyleSelectors
{
using SelnoTix.UIUtilities.AircraftViewer.ClimbProfiles;
    public class PerformanceDataSpeedCellStyleSelector : StyleSelector
    {
        public Style EditableCellStyle { get; set; }
        public Style ReadOnlyCellStyle { get; set; }

        public override Style SelectStyle(object item, DependencyObject container)
        {
            if (item is AircraftViewerCruisePerformanceData performanceData)
            {
                return performanceData.IsSpeedEditable
                    ? EditableCellStyle
                    : ReadOnlyCellStyle;
            }

            // Only cruise rows are matched; climb rows and every other item get null, so the
            // container keeps its default style.
            return null;
        }
    }
}
