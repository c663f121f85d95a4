/*
 * Subclasses clsNAVItem without adding members; each constructor only forwards its arguments to
 * the matching base constructor.
 */
using SelnoTix.Legacy.Navigation;

namespace SelnoTix.Legacy.NavItems
{
    public class clsAWYFix : clsNAVItem
    {
        public clsAWYFix(string Id) : base(Id) { }

        public clsAWYFix(clsPosition Position, string Id) : base(Position, Id) { }
    }
}
