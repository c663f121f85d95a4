/*
 * Airport display category; Unknown is explicitly zero, so default values read as Unknown.
 */
namespace SelnoTix.UIUtilities.ASAirportSelector
{
    public enum DisplayAirportType
    {
        Unknown = 0,
        VFR,
        IFR,
        Custom,
    }
}
