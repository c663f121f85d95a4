/*
 * Holds a segment type's lower and upper flight levels, which default to 0 and 999 on
 * construction.
 */
namespace SelnoTix.NavigationDatabase.Entity
{
    public class DCTSegmentFlightlevelLimit
    {
        public DCTSegmentFlightlevelLimit()
        {
            this.LowerFlightlevel = 0;
            this.UpperFlightlevel = 999;
        }

        public int LowerFlightlevel { get; set; }

        public int UpperFlightlevel { get; set; }
    }
}
