/*
 * Abstract base for the numbered STAYINFO entries. Create picks the subclass from STAYINFO1 to
 * STAYINFO9 that matches the number. A number outside 1 to 9 gives null instead of an entry, so
 * callers must check the result.
 */
namespace Selnotix.Domain.Item18.Entries
{
    public abstract class STAYINFO : Item18Entry<string>
    {
        protected STAYINFO(string value, Item18Sources source) : base(value, source)
        {
        }

        public static STAYINFO Create(int stayInfoNumber, string value, Item18Sources source)
        {
            // The value is checked before the number, so an empty value returns null even for a
            // valid number such as 3.
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }
            switch (stayInfoNumber)
            {
                case 1: return new STAYINFO1(value, source);
                case 2: return new STAYINFO2(value, source);
                case 3: return new STAYINFO3(value, source);
                case 4: return new STAYINFO4(value, source);
                case 5: return new STAYINFO5(value, source);
                case 6: return new STAYINFO6(value, source);
                case 7: return new STAYINFO7(value, source);
                case 8: return new STAYINFO8(value, source);
                case 9: return new STAYINFO9(value, source);
            }
            return null;
        }
    }
}
