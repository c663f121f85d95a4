/*
 * User control that holds a bindable Mode value of type ViewEditMode, which starts as View until
 * it is set or bound.
 */
using System.Windows;
using System.Windows.Controls;
using SelnoTix.UIUtilities.AircraftViewer.AircraftData;

namespace SelnoTix.UIUtilities.EditableViewerControl
{
    public class EditableViewerControl : UserControl
    {
        public ViewEditMode Mode
        {
            get { return (ViewEditMode)GetValue(ModeProperty); }
            set { SetValue(ModeProperty, value); }
        }

        /// <summary>
        /// The View default applies to any instance that never sets Mode, and the wrapper above
        /// only forwards to GetValue and SetValue.
        /// </summary>
        public static readonly DependencyProperty ModeProperty = DependencyProperty.Register(
                nameof(Mode),
                typeof(ViewEditMode),
                typeof(EditableViewerControl),
                new UIPropertyMetadata(ViewEditMode.View)
            );
    }
}
