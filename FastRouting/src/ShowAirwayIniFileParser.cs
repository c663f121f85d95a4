/*
 * Turns an ini file into a ShowAirwayIniFile when the file has a SHOWAIRWAY line. InitializeParser
 * registers the keys to keep, and ParseIniFile reads and splits the file with base-class helpers
 * before copying each registered key that is present.
 */
namespace FastRouting
{
    public class ShowAirwayIniFileParser : IniFileParserBase
    {
        public override void InitializeParser()
        {
            base.InitializeParser();
            AddKey(IniFileParser.IniFileKeys.SHOWAIRWAY);
            AddKey(IniFileParser.IniFileKeys.STD);
            AddKey(IniFileParser.IniFileKeys.USER);
        }

        public override bool ParseIniFile(string IniFilePath, ref IniFileBase ParseResult)
        {
            // An unreadable file returns false before ParseResult is touched.
            if (!ReadIniFileContent(IniFilePath)) return false;
            ParseIniFileLines();

            // Only a SHOWAIRWAY line makes the file an airway request; only SHOWAIRWAY, STD and USER
            // are copied.
            if (IniFileLines.ContainsKey(IniFileParser.IniFileKeys.SHOWAIRWAY.ToString()))
            {
                ParseResult = new ShowAirwayIniFile();
                foreach (IniFileParser.IniFileKeys Key in IniFileKeys)
                {
                    // A registered key with no line is skipped, not added empty.
                    if (IniFileLines.ContainsKey(Key.ToString()))
                    {
                        ParseResult.AddContent(Key.ToString(), IniFileLines[Key.ToString()]);
                    }
                }
                return true;
            }
            // ParseResult keeps whatever value the caller passed in.
            return false;
        }
    }
}
