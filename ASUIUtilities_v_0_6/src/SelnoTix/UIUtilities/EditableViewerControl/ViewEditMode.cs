/*
 * Two modes for an editable viewer; View is zero and so the default.
 */
namespace SelnoTix.UIUtilities.EditableViewerControl
{
    public enum ViewEditMode
    {
        View,
        Edit,
    }
}
