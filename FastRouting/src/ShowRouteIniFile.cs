/*
 * Result type built by ShowRouteIniFileParser when a file has a SHOWROUTE line.
 */
namespace FastRouting
{
    public class ShowRouteIniFile : IniFileBase
    {
    }
}
