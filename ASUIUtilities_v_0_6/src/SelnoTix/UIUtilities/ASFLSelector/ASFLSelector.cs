using System.Windows.Controls;

namespace SelnoTix.UIUtilities.ASFLSelector
{
    /// <summary>A flight level field: an editable list of the levels offered.</summary>
    public class ASFLSelector : ComboBox
    {
        public ASFLSelector()
        {
            IsEditable = true;
        }
    }
}
