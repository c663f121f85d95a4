namespace FastRouting
{
    public class ShowRouteIniFileParser: IniFileParserBase
    {
        public override void InitializeParser()
        {
            base.InitializeParser();
            // The copied keys are SHOWAIRWAY and the route fields; a SHOWROUTE line is not in this
            // list, so it is copied only as the route when there is no ATCROUTE line.
            AddKey(IniFileParser.IniFileKeys.SHOWAIRWAY);
            AddKey(IniFileParser.IniFileKeys.ADEP);
            AddKey(IniFileParser.IniFileKeys.DEST);
            AddKey(IniFileParser.IniFileKeys.FLIGHTLEVEL);
            AddKey(IniFileParser.IniFileKeys.STD);
            AddKey(IniFileParser.IniFileKeys.ATCROUTE);
            AddKey(IniFileParser.IniFileKeys.USER);
        }

        public override bool ParseIniFile(string IniFilePath, ref IniFileBase ParseResult)
        {
            if (!ReadIniFileContent(IniFilePath)) return false;
            ParseIniFileLines();
            // The file is accepted as a route request only when a SHOWROUTE line is present.
            if (IniFileLines.ContainsKey(IniFileParser.IniFileKeys.SHOWROUTE.ToString()))
            {
                ParseResult = new ShowRouteIniFile();
                foreach (IniFileParser.IniFileKeys Key in IniFileKeys)
                {
                    if (IniFileLines.ContainsKey(Key.ToString()))
                    {
                        ParseResult.AddContent(Key.ToString(), IniFileLines[Key.ToString()]);
                    }
                }
                // Without an ATCROUTE line the route is the SHOWROUTE value, where PPSData's FastroutingIniFactory writes it.
                if (!IniFileLines.ContainsKey(IniFileParser.IniFileKeys.ATCROUTE.ToString()))
                    ParseResult.AddContent(IniFileParser.IniFileKeys.ATCROUTE.ToString(), IniFileLines[IniFileParser.IniFileKeys.SHOWROUTE.ToString()]);
                return true;
            }
            return false;
        }
    }
}
