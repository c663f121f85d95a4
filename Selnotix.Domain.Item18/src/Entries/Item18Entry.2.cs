/*
 * Wraps item 18 entry data in typed classes. A generic entry stores a value of any type next to
 * the source it passes to its base class. The named text entries each forward their string value
 * and source unchanged to a shared text base. Nine numbered stay-information classes forward the
 * same way to STAYINFO. A sub-remark layer under RMK feeds two entries whose text form carries a
 * fixed label. Apart from those two label overrides, none of the named subclasses adds state or
 * logic, so only the class itself tells them apart.
 */
using Newtonsoft.Json;

namespace Selnotix.Domain.Item18.Entries
{
    /// <summary>
    /// An <see cref="Item18Entry"/> with a typed value.
    /// </summary>
    public class Item18Entry<T> : Item18Entry
    {
        /// <summary>
        /// The setter is protected, so outside code can read the value but only this class and its
        /// subclasses can replace it after construction.
        /// </summary>
        public T Value { get; protected set; }

        /// <summary>
        /// The base constructor runs before the value is stored, so any base-class code that runs
        /// during construction sees Value still at its default.
        /// </summary>
        public Item18Entry(T value, Item18Sources source) : base(source)
        {
            this.Value = value;
        }

        /// <summary>
        /// The text form is just the value's own ToString, with no source or kind marker added, so
        /// entries of different classes holding equal values print identically.
        /// </summary>
        public override string ToString() => this.Value.ToString();
    }

     /// <summary>
     /// Each named text entry below only passes its value and source to its base constructor, so
     /// the class identity is the sole marker of the entry's kind.
     /// </summary>
     public class NAV : Item18TextEntry
    { public    NAV(string value, Item18Sources source) : base(value, source)
        {
        }
    }
    public class COM : Item18TextEntry
    {
        public COM(string value, Item18Sources source) : base(value, source)
        {
        }
    }
    public class DAT : Item18TextEntry
    {
        public DAT(string value, Item18Sources source) : base(value, source)
        {
        }
    }
    public class SUR : Item18TextEntry
    {
        public SUR(string value, Item18Sources source) : base(value, source)
        {
        }
    }
    public class DEP : Item18TextEntry
    {
        public DEP(string value, Item18Sources source) : base(value, source)
        {
        }
    }
    public class DEST : Item18TextEntry
    {
        public DEST(string value, Item18Sources source) : base(value, source)
        {
        }
    }
    public class REG : Item18TextEntry
    {
        public REG(string value, Item18Sources source) : base(value, source)
        {
        }
    }
    public class SEL : Item18TextEntry
    {
        public SEL(string value, Item18Sources source) : base(value, source)
        {
        }
    }
    public class TYP : Item18TextEntry
    {
        public TYP(string value, Item18Sources source) : base(value, source)
        {
        }
    }
    public class CODE : Item18TextEntry
    {
        public CODE(string value, Item18Sources source) : base(value, source)
        {
        }
    }
    public class RVR : Item18TextEntry
    {
        public RVR(string value, Item18Sources source) : base(value, source)
        {
        }
    }
    public class DLE : Item18TextEntry
    {
        public DLE(string value, Item18Sources source) : base(value, source)
        {
        }
    }
    public class OPR : Item18TextEntry
    {
        public OPR(string value, Item18Sources source) : base(value, source)
        {
        }
    }
    public class ORGN : Item18TextEntry
    {
        public ORGN(string value, Item18Sources source) : base(value, source)
        {
        }
    }
    public class PER : Item18TextEntry
    {
        public PER(string value, Item18Sources source) : base(value, source)
        {
        }
    }
    public class ALTN : Item18TextEntry
    {
        public ALTN(string value, Item18Sources source) : base(value, source)
        {
        }
    }
    public class RALT : Item18TextEntry
    {
        public RALT(string value, Item18Sources source) : base(value, source)
        {
        }
    }
    public class TALT : Item18TextEntry
    {
        public TALT(string value, Item18Sources source) : base(value, source)
        {
        }
    }
    public class RIF : Item18TextEntry
    {
        public RIF(string value, Item18Sources source) : base(value, source)
        {
        }
    }
    public class RFP : Item18TextEntry
    {
        public RFP(string value, Item18Sources source) : base(value, source)
        {
        }
    }
    /// <summary>
    /// The numbered stay-information classes derive from STAYINFO rather than from the text-entry
    /// base directly, and differ from one another only by class.
    /// </summary>
    public class STAYINFO1 : STAYINFO
    {
        public STAYINFO1(string value, Item18Sources source) : base(value, source)
        {
        }
    }
    public class STAYINFO2 : STAYINFO
    {
        public STAYINFO2(string value, Item18Sources source) : base(value, source)
        {
        }
    }
    public class STAYINFO3 : STAYINFO
    {
        public STAYINFO3(string value, Item18Sources source) : base(value, source)
        {
        }
    }
    public class STAYINFO4 : STAYINFO
    {
        public STAYINFO4(string value, Item18Sources source) : base(value, source)
        {
        }
    }
    public class STAYINFO5 : STAYINFO
    {
        public STAYINFO5(string value, Item18Sources source) : base(value, source)
        {
        }
    }
    public class STAYINFO6 : STAYINFO
    {
        public STAYINFO6(string value, Item18Sources source) : base(value, source)
        {
        }
    }
    public class STAYINFO7 : STAYINFO
    {
        public STAYINFO7(string value, Item18Sources source) : base(value, source)
        {
        }
    }
    public class STAYINFO8 : STAYINFO
    {
        public STAYINFO8(string value, Item18Sources source) : base(value, source)
        {
        }
    }
    public class STAYINFO9 : STAYINFO
    {
        public STAYINFO9(string value, Item18Sources source) : base(value, source)
        {
        }
    }
    /// <summary>
    /// Groups the remark sub-entries under one type that is still usable wherever an RMK is
    /// expected; it only forwards value and source.
    /// </summary>
    public class SubRemarkEntry : RMK
    {
        public SubRemarkEntry(string value, Item18Sources source) : base(value, source)
        {
        }

    }
    public class TAXI : SubRemarkEntry
    {
        public TAXI(string value, Item18Sources source) : base(value, source)
        {
        }

        /// <summary>
        /// Puts the label before the stored value, so a value of "5 min" gives "TAXI:5 min". A null
        /// value gives just "TAXI:", because string concatenation treats null as empty.
        /// </summary>
        public override string ToString()
        {
            return "TAXI:" + this.Value;
        }
    }
    public class TOW : SubRemarkEntry
    {
        public TOW(string value, Item18Sources source) : base(value, source)
        {
        }

        /// <summary>
        /// Follows the same pattern as TAXI, so "ABC" becomes "TOW:ABC". This replaces the
        /// inherited text form, so printing a TOW always shows the label.
        /// </summary>
        public override string ToString()
        {
            return "TOW:" + this.Value;
        }
    }

 

}
