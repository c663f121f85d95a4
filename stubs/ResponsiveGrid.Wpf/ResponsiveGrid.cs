// Stands in for SourceChord's ResponsiveGrid (ResponsiveGrid.Wpf): a panel that lays its children out
// in rows of columns. No child here sets a column span, so each takes a whole row, full width.
using System;
using System.Windows;
using System.Windows.Controls;

namespace SourceChord.ResponsiveGrid
{
    public class ResponsiveGrid : Panel
    {
        protected override Size MeasureOverride(Size availableSize)
        {
            double width = 0, height = 0;
            foreach (UIElement child in InternalChildren)
            {
                child.Measure(new Size(availableSize.Width, double.PositiveInfinity));
                width = Math.Max(width, child.DesiredSize.Width);
                height += child.DesiredSize.Height;
            }
            return new Size(width, height);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            double top = 0;
            foreach (UIElement child in InternalChildren)
            {
                child.Arrange(new Rect(0, top, finalSize.Width, child.DesiredSize.Height));
                top += child.DesiredSize.Height;
            }
            return finalSize;
        }
    }
}
