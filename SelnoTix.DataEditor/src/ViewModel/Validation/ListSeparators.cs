using System.ComponentModel;

namespace SelnoTix.DataEditor.ViewModel.Validation
{
    /// <summary>The separators a list in a rule or a cell may use; the description is the separator text.</summary>
    public enum ListSeparators
    {
        [Description(",")]
        CommaSeparator,

        [Description(" ")]
        SpaceSeparator
    }
}
