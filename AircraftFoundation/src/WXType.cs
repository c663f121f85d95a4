/*
 * Selects which kind of weather report to fetch, or all of them.
 */
namespace AircraftFoundation
{
    public enum WXType
    {
        Metar,
        Taf,
        LTaf,
        ALL
    }
}
