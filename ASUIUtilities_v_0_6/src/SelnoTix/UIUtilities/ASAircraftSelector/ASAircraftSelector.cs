using System.Windows.Controls;

namespace SelnoTix.UIUtilities.ASAircraftSelector
{
    /// <summary>An aircraft field: an editable list of the user's aircraft.</summary>
    public class ASAircraftSelector : ComboBox
    {
        public ASAircraftSelector()
        {
            IsEditable = true;
            IsTextSearchEnabled = true;
        }
    }
}
