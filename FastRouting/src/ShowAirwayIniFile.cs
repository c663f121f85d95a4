/*
 * Adds no members; only its type distinguishes it from the other results.
 */
namespace FastRouting
{
    public class ShowAirwayIniFile : IniFileBase
    {
    }
}
