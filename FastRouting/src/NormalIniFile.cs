/*
 * Result type for files accepted by NormalIniFileParser; it adds no members.
 */
namespace FastRouting
{
    public class NormalIniFile : IniFileBase
    {
    }
}
