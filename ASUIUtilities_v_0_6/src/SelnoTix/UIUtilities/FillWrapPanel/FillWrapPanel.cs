/*
 * A WrapPanel that lays children out in lines and, when LastChildFill is on, widens the last child
 * of each line so the line reaches the panel's full extent. MeasureOverride walks the children,
 * breaks them into lines and records each line's size and fill candidates in lineInfos.
 * ArrangeOverride walks them again with the same break rule and hands each line to ArrangeLine,
 * which looks up the matching LineInfo by line number. The two passes must therefore break lines
 * at the same children. A fixed margin is reserved after each line when testing whether the next
 * child fits, and a child wider than the panel gets a line of its own.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Controls.Primitives;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using Orientation = System.Windows.Controls.Orientation;

// Implements Element like LastChildFill in DockPanel
// Inherits WrapPanel
// see: http://www.codeproject.com/Articles/611939/WPF-Surprises-and-Their-Solution-PART-II-s-Surpris
//-> Wraps Panel
//-> of Control with width fixed by percent and last element fill rest.

namespace SelnoTix.UIUtilities.FillWrapPanel
{
    public class FillWrapPanel : WrapPanel
    {
        /// <summary>
        /// Set during measure when LastChildFill put any child into a fill list; it makes the panel
        /// request the full available width instead of its content width.
        /// </summary>
        private bool atLeastOneElementCanHasItsWidthExpanded ;

        /// <summary>
        /// Registered as an attached property, but read here through the instance wrapper on the
        /// panel itself.
        /// </summary>
        public static readonly DependencyProperty LastChildFillProperty =
            DependencyProperty.RegisterAttached("LastChildFill", typeof(bool), typeof(FillWrapPanel), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

        public bool LastChildFill
        {
            get
            {
                return (bool)GetValue(FillWrapPanel.LastChildFillProperty);
            }
            set
            {
                SetValue(FillWrapPanel.LastChildFillProperty, value);
            }
        }

        /// <summary>
        /// Exact equality is checked first so that two equal infinities count as close, because
        /// their difference would be NaN and fail the range test below.
        /// </summary>
        private static bool DoubleAreClose(double value1, double value2)
        {
            //in case they are Infinities (then epsilon check does not succeed)
            if (value1 == value2)
                return true;
            // This computes (|value1-value2| / (|value1| + |value2| + 10.0)) < double.Epsilon
            double eps = (Math.Abs(value1) + Math.Abs(value2) + 10.0) * double.Epsilon;
            // eps scales with the magnitudes but is multiplied by double.Epsilon, the smallest
            // positive double, so only values a few subnormal steps apart count as close; for 100
            // and 100.0001 delta is 0.0001, far outside eps.
            double delta = value1 - value2;
            return (-eps < delta) && (eps > delta);
        }
        /// <summary>
        /// True only when value1 exceeds value2 by more than the closeness tolerance; every fit
        /// test in both layout passes goes through it.
        /// </summary>
        private static bool DoubleGreaterThan(double value1, double value2)
        {
            return (value1 > value2) && (!DoubleAreClose(value1, value2));
        }

        /// <summary>
        /// Maps a width/height pair onto orientation-relative axes so the same line-breaking code
        /// serves both orientations: horizontal puts Width in U and Height in V, vertical swaps
        /// them.
        /// </summary>
        private struct UVSize
        {
            internal UVSize(Orientation orientation, double width, double height)
            {
                // Struct constructors must assign every field, which is why both constructors zero
                // U and V before the setters route values into them.
                U = V = 0d;
                _orientation = orientation;
                Width = width;
                Height = height;
            }

            internal UVSize(Orientation orientation)
            {
                U = V = 0d;
                _orientation = orientation;
            }

            internal double Width
            {
                get { return (_orientation == Orientation.Horizontal ? U : V); }
                set { if (_orientation == Orientation.Horizontal) U = value; else V = value; }
            }

            internal double Height
            {
                get { return (_orientation == Orientation.Horizontal ? V : U); }
                set { if (_orientation == Orientation.Horizontal) V = value; else U = value; }
            }

            internal double U;  // U relates to primary direction of orientation
            internal double V;  // V relates to secondary direction of orientation

            private Orientation _orientation;  // internal cache for parent's orientation.
        }

        /// <summary>
        /// Per-line data captured in measure and consumed by ArrangeLine: the line's U/V size and,
        /// when LastChildFill is on, the children recorded for that line in order.
        /// </summary>
        private class LineInfo
        {
            public UVSize Size;
            public double Correction;
            public List<UIElement> ElementsWithNoWidthSet = new List<UIElement>();
        }
        /// <summary>
        /// Rebuilt on every measure pass and indexed by line number in ArrangeLine.
        /// </summary>
        private List<LineInfo> lineInfos = new List<LineInfo>();

        /// <summary>
        /// Measures each child against ItemWidth/ItemHeight when set, else against the panel
        /// constraint, and accumulates lines. Example, horizontal, constraint width 300, children
        /// 100 wide: after two children the line is 200, and the third gives 200 + 100 + 8 = 308
        /// &gt; 300, so the line is stored and the third child starts a new one.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            UVSize curLineSize = new UVSize(Orientation);
            UVSize wrapInfoPanelSize = new UVSize(Orientation);
            UVSize uvConstraint = new UVSize(Orientation, constraint.Width, constraint.Height);
            double itemWidth = ItemWidth;
            double itemHeight = ItemHeight;
            // NaN is WrapPanel's unset value for ItemWidth/ItemHeight; when set, it replaces each
            // child's desired size in both passes.
            bool itemWidthSet = !double.IsNaN(itemWidth);
            bool itemHeightSet = !double.IsNaN(itemHeight);
            Size childConstraint = new Size(
                (itemWidthSet ? itemWidth : constraint.Width),
                (itemHeightSet ? itemHeight : constraint.Height));
            UIElementCollection children = InternalChildren;
            LineInfo currentLine = new LineInfo();
            // Both the line list and the fill flag are reset so that a re-measure with fewer lines
            // leaves no stale entries.
            lineInfos.Clear();
            atLeastOneElementCanHasItsWidthExpanded = false;
            for (int i = 0, count = children.Count; i < count; i++)
            {
                UIElement child = children[i];


                if (child != null)
                {
                    // Measure child.
                    child.Measure(childConstraint);

                    // Get the child's desired size
                    UVSize childSize = new UVSize(Orientation,
                        (itemWidthSet ? itemWidth : child.DesiredSize.Width),
                        (itemHeightSet ? itemHeight : child.DesiredSize.Height));

                    // See if the child fits in the current line.
                    double nextLastControlMaxWidth = curLineSize.U + childSize.U + MarginLastElementRight;
                    if (DoubleGreaterThan(nextLastControlMaxWidth, uvConstraint.U))
                    {
                        //NextLine;

                        currentLine.Size = curLineSize;
                        // The finished line is stored before curLineSize is replaced, keeping
                        // lineInfos in the same order as the lines ArrangeOverride will count.
                        lineInfos.Add(currentLine);

                        // The child doesn't fit, wrap to a new line.
                        wrapInfoPanelSize.U = Math.Max(curLineSize.U, wrapInfoPanelSize.U);
                        wrapInfoPanelSize.V += curLineSize.V;
                        curLineSize = childSize;

                        currentLine = new LineInfo();
                        if (LastChildFill)
                        {
                            FrameworkElement element = child as FrameworkElement;

                            // The wrapping child opens the new line, so under LastChildFill it
                            // becomes the first entry of that line's fill list.
                            currentLine.ElementsWithNoWidthSet.Add(element);
                            atLeastOneElementCanHasItsWidthExpanded = true;

                        }

                        //Don't wrapp if its size is to big 
                        if (DoubleGreaterThan(childSize.U, uvConstraint.U))
                        {
                            // A child wider than the whole constraint is closed into a line by
                            // itself at once, and the running line is reset to empty, so the next
                            // child starts a fresh line instead of joining it.
                            currentLine.Size = childSize;
                            lineInfos.Add(currentLine);
                            currentLine = new LineInfo();
                            wrapInfoPanelSize.U = Math.Max(childSize.U, wrapInfoPanelSize.U);
                            wrapInfoPanelSize.V += childSize.V;
                            curLineSize = new UVSize(Orientation);
                        }




                    }
                    else
                    {
                        // Add to line
                        curLineSize.U += childSize.U;
                        // A line's thickness across the orientation is its tallest child's V,
                        // while U is the running sum of the children's extents.
                        curLineSize.V = Math.Max(childSize.V, curLineSize.V);

                        FrameworkElement element = child as FrameworkElement;

                        if (LastChildFill)
                        {
                            currentLine.ElementsWithNoWidthSet.Add(element);
                            atLeastOneElementCanHasItsWidthExpanded = true;
                        }

                    }
                }
            }

            // if elements in last LineInfo exists
            // save it in lineInfos
            if (curLineSize.U > 0)
            {
                // Saved only when the last line has some extent; an empty panel or a trailing
                // oversized child adds no extra entry.
                currentLine.Size = curLineSize;
                lineInfos.Add(currentLine);
            }

            wrapInfoPanelSize.U = Math.Max(curLineSize.U, wrapInfoPanelSize.U);
            wrapInfoPanelSize.V += curLineSize.V;


            // With any fill candidate, the panel asks for the full constraint width so there is
            // room to stretch, falling back to the content width when that width is infinite; this
            // choice reads Width and Height directly, not U and V.
            if (atLeastOneElementCanHasItsWidthExpanded)
                return new Size(double.IsInfinity(constraint.Width) ? wrapInfoPanelSize.Width : constraint.Width, wrapInfoPanelSize.Height);
            else
                return new Size(wrapInfoPanelSize.Width, wrapInfoPanelSize.Height);
        }

        /// <summary>
        /// A gap added to a line's U when testing whether the next child fits; both passes use it,
        /// so changing it moves the line breaks in measure and arrange together.
        /// </summary>
        private int MarginLastElementRight = 8;

        /// <summary>
        /// Repeats the measure pass's line-break test on the same desired sizes. lastInLine holds
        /// the index of the first child of the pending line, and firstInLine counts lines and is
        /// used to index lineInfos.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            int firstInLine = 0;
            int lastInLine = 0;
            double itemWidth = ItemWidth;
            double itemHeight = ItemHeight;
            double accumulatedV = 0;
            double itemU = (Orientation == Orientation.Horizontal ? itemWidth : itemHeight);
            UVSize curLineSize = new UVSize(Orientation);
            UVSize uvFinalSize = new UVSize(Orientation, finalSize.Width, finalSize.Height);
            bool itemWidthSet = !double.IsNaN(itemWidth);
            bool itemHeightSet = !double.IsNaN(itemHeight);
            // Tells whether a fixed item size applies along U, in which case ArrangeLine uses it
            // instead of each child's own extent.
            bool useItemU = (Orientation == Orientation.Horizontal ? itemWidthSet : itemHeightSet);

            UIElementCollection children = InternalChildren;

            for (int i = 0, count = children.Count; i < count; i++)
            {
                UIElement child = children[i];
                if (child != null)
                {
                    // Get the child's desired size
                    UVSize sz = new UVSize(Orientation,
                        (itemWidthSet ? itemWidth : child.DesiredSize.Width),
                        (itemHeightSet ? itemHeight : child.DesiredSize.Height));

                    // See if the child fits in the current line.  If it doesn't fit and the line is
                    // not empty, then wrap.
                    if (DoubleGreaterThan(curLineSize.U + sz.U + MarginLastElementRight, uvFinalSize.U))
                    {
                        // Arranges children lastInLine through i-1 as the finished line, then
                        // advances the line counter and the V offset by that line's thickness.
                        ArrangeLine(firstInLine, accumulatedV, curLineSize.V, lastInLine, i, useItemU, itemU, uvFinalSize);
                        firstInLine++;
                        accumulatedV += curLineSize.V;
                        curLineSize = sz;

                        //Don't wrapp if its size is to big 
                        if (DoubleGreaterThan(sz.U, uvFinalSize.U))
                        {
                            // An oversized child is arranged alone as the next line, covering only
                            // index i, and the pending line restarts after it.
                            ArrangeLine(firstInLine, accumulatedV, sz.V, i, i + 1, useItemU, itemU, uvFinalSize);
                            firstInLine++;
                            accumulatedV += sz.V;
                            curLineSize = new UVSize(Orientation);
                            lastInLine = i + 1;
                        }
                        else
                        {
                            // Otherwise child i becomes the first member of the new pending line.
                            lastInLine = i;
                        }
                    }
                    else
                    {
                        // Add to line
                        curLineSize.U += sz.U;
                        curLineSize.V = Math.Max(sz.V, curLineSize.V);

                    }
                }
            }

            // The trailing line, from lastInLine to the end, still needs arranging unless an
            // oversized child was the last one.
            if (lastInLine < children.Count)
            {
                ArrangeLine(firstInLine, accumulatedV, curLineSize.V, lastInLine, children.Count, useItemU, itemU, uvFinalSize);
            }

            return finalSize;
        }


        /// <summary>
        /// Places children start through end-1 along one line at V offset v with thickness lineV.
        /// The correction is the line's unused U space: a final width of 300 and a measured line of
        /// 200 give 100, which is added to the last child's slot when LastChildFill is on.
        /// </summary>
        private void ArrangeLine(int lineIndex, double v, double lineV, int start, int end, bool useItemU, double itemU, UVSize uvFinalSize)
        {
            double u = 0d;
            bool isHorizontal = (Orientation == Orientation.Horizontal);
            LineInfo currentLineInfo = lineInfos[lineIndex];
            // Clamped at zero so that an oversized single-child line gets no negative correction.
            var correctionPerElement = Math.Max(uvFinalSize.U - currentLineInfo.Size.U, 0d);
            // Get the neighbours with right alignment
            // Get the last index of ElementsWithNoWidthSet which also is usable for a neighbour control
            // -> Remove Last Element from ElementsWithNoWidthSet-Indexes
            // also check if LastChildFill Property Is active for modification of Element
            int neighbourIndex = end - 1 - start;
            // get ElementWithNoWidth for capture the be rest width
            UIElement elementNoWidthSet = neighbourIndex < currentLineInfo.ElementsWithNoWidthSet.Count ? currentLineInfo.ElementsWithNoWidthSet[neighbourIndex] : null;
            // elementNoWidthSet is the fill-list entry at the line's last position (end-1-start),
            // or null when the list is shorter, as it is when LastChildFill is off.
            UIElementCollection children = InternalChildren;
            for (int i = start; i < end; i++)
            {
                UIElement child = children[i];
                if ((child != null) && (child.Visibility == Visibility.Visible))
                {
                    UVSize childSize = new UVSize(Orientation, child.DesiredSize.Width, child.DesiredSize.Height);
                    // A fixed item size, when set, overrides the child's own extent for its slot.
                    double layoutSlotU = useItemU ? itemU : childSize.U;

                    if (LastChildFill)
                    {
                        if (i == end - 1)
                        {
                            FrameworkElement fillElement = elementNoWidthSet as FrameworkElement;
                            // The fill element's Width is touched only while it is still unset
                            // (NaN).
                            if (fillElement != null && double.IsNaN(fillElement.Width))
                                fillElement.Width += correctionPerElement;

                            // The last child's slot is widened by the correction along U, and u
                            // then advances by the unwidened size, which no later child in this
                            // line uses.
                            child.Arrange(new Rect(
                            isHorizontal ? u : v,
                            isHorizontal ? v : u,
                            isHorizontal ? layoutSlotU + correctionPerElement : lineV,
                            isHorizontal ? lineV : layoutSlotU + correctionPerElement));
                            u += layoutSlotU;
                        }
                        else
                        {
                            child.Arrange(new Rect(
                                isHorizontal ? u : v,
                                isHorizontal ? v : u,
                                isHorizontal ? layoutSlotU : lineV,
                                isHorizontal ? lineV : layoutSlotU));
                            u += layoutSlotU;
                        }
                    }
                    else
                    {
                        child.Arrange(new Rect(
                             isHorizontal ? u : v,
                             isHorizontal ? v : u,
                             isHorizontal ? layoutSlotU : lineV,
                             isHorizontal ? lineV : layoutSlotU));
                        u += layoutSlotU;
                    }
                }
                else
                {
                    // A hidden or collapsed child still counted itemU in the measured line size
                    // when a fixed item size is set, so that unused space is added to the fill
                    // child's correction as well.
                    if (useItemU)
                        correctionPerElement += itemU;
                }
            }
        }
    }
}
