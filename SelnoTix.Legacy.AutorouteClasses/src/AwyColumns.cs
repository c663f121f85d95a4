/*
 * Gives names to integer column positions 0 through 20, with each value written out explicitly.
 */
namespace SelnoTix.Legacy.AutorouteClasses
{
    public enum AwyColumns
    {
        Id = 0,
        PtId = 1,
        Comp = 2,
        MinFl = 3,
        MaxFl = 4,
        Mea = 5,
        Curs = 6,
        OneWay = 7,
        Icao = 8,
        Lat = 9,
        Lon = 10,
        Direction = 11,
        FIR = 12,
        Closed = 13,
        Weekend = 14,
        Number = 15,
        RADString = 16,
        CDR = 17,
        /// <summary>
        /// No member has the value 18, so casting 18 to this enum gives an unnamed value.
        /// </summary>
        CruiseTable = 19,
        NAVId = 20
    }
}
