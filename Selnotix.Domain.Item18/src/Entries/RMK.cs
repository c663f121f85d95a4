/*
 * Plain remark text paired with its source. ToString yields the text, or an empty string when the
 * text is null.
 */
namespace Selnotix.Domain.Item18.Entries
{
    public class RMK
    {
        public string Value { get; }

        public Item18Sources Source { get; }

        public RMK(string value, Item18Sources source)
        {
            Value = value;
            Source = source;
        }

        public override string ToString()
        {
            return Value ?? string.Empty;
        }
    }
}
