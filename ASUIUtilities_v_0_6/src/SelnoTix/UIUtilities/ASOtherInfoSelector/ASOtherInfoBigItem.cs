/*
 * Builds a remarks entry with the fixed indicator RMK and a length of 300. Any source other than
 * manual makes it read-only.
 */
using Selnotix.Domain.Item18;
using EnumUtilities;

namespace SelnoTix.UIUtilities.ASOtherInfoSelector
{
    public class ASOtherInfoBigItem : ASOtherInfoItemBase
    {
        public ASOtherInfoBigItem(Item18Sources source, string itemValue)
            : base("RMK", itemValue, "Remarks", true)
        {
            if (source != Item18Sources.Manual)
            {
                IsReadOnly = true;
            }
            // The display indicator is the item indicator followed by the source's enum
            // description in parentheses.
            ItemIndicatorWithSource = ItemIndicator + " (" + EnumHelper.Description(source) + ")";
            Length = 300;
            Source = source;

        }
        public bool IsReadOnly { get; }
        public string ItemIndicatorWithSource { get; }
        public int Length { get; }
        public Item18Sources Source { get; }
    }
}
