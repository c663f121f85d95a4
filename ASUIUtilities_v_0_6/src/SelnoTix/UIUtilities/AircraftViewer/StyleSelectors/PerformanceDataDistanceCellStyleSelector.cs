/*
 * Chooses the distance cell style for a climb performance row, editable or read-only according to
 * the row's IsDistanceEditable flag.
 */
using System.Windows;
using System.Windows.Controls;
using SelnoTix.UIUtilities.AircraftViewer.ClimbProfiles;
namespace SelnoTix.UIUtilities.AircraftViewer.StyleSelectors
{
    public class PerformanceDataDistanceCellStyleSelector : StyleSelector
    {
        public Style EditableCellStyle { get; set; }
        public Style ReadOnlyCellStyle { get; set; }

        public override Style SelectStyle(object item, DependencyObject container)
        {
            if (item is AircraftViewerClimbPerformanceData performanceData)
            {
                return performanceData.IsDistanceEditable
                    ? EditableCellStyle
                    : ReadOnlyCellStyle;
            }

            // Any other item gets no style from this selector, so the container keeps its default
            // style.
            return null;
        }
    }
}
