/*
 * Accepts an ini file only when it has neither a SHOWAIRWAY nor a SHOWROUTE line, then copies each
 * registered key found in the file into a new NormalIniFile. Keys absent from the file are not
 * added, so GetValue later returns an empty string for them.
 */
namespace FastRouting
{
    public class NormalIniFileParser : IniFileParserBase
    {
        /// <summary>
        /// Registers every key except SHOWAIRWAY and SHOWROUTE. The order here is the order in
        /// which values are added to the result.
        /// </summary>
        public override void InitializeParser()
        {
            base.InitializeParser();
            AddKey(IniFileParser.IniFileKeys.ACCOUNT);
            AddKey(IniFileParser.IniFileKeys.ACFT);
            AddKey(IniFileParser.IniFileKeys.ADEP);
            AddKey(IniFileParser.IniFileKeys.ATCROUTE);
            AddKey(IniFileParser.IniFileKeys.DEST);
            AddKey(IniFileParser.IniFileKeys.EROPSAIRPORTLIST);
            AddKey(IniFileParser.IniFileKeys.FLIGHTLEVEL);
            AddKey(IniFileParser.IniFileKeys.ISEROPSFLIGHT);
            AddKey(IniFileParser.IniFileKeys.OUTPUTDIR);
            AddKey(IniFileParser.IniFileKeys.PPSNAME);
            AddKey(IniFileParser.IniFileKeys.STD);
            AddKey(IniFileParser.IniFileKeys.UNIQUEID);
            AddKey(IniFileParser.IniFileKeys.USER);
            AddKey(IniFileParser.IniFileKeys.ISPDPFLIGHT);
            AddKey(IniFileParser.IniFileKeys.PDPPOINT);
            AddKey(IniFileParser.IniFileKeys.PDPPOINTLAT);
            AddKey(IniFileParser.IniFileKeys.PDPPOINTLON);
            AddKey(IniFileParser.IniFileKeys.FLIGHTRULES);
        }

        public override bool ParseIniFile(string IniFilePath, ref IniFileBase ParseResult)
        {
            if (!ReadIniFileContent(IniFilePath)) return false;
            ParseIniFileLines();
            //normal ini file does not have SHOWAIRWAY or SHOWROUTE
            if (IniFileLines.ContainsKey(IniFileParser.IniFileKeys.SHOWAIRWAY.ToString()) |
               IniFileLines.ContainsKey(IniFileParser.IniFileKeys.SHOWROUTE.ToString())) return false;

            // The result is assigned only here, so for a rejected or unreadable file the caller's
            // object is left unchanged.
            ParseResult = new NormalIniFile();
            foreach (IniFileParser.IniFileKeys Key in IniFileKeys)
            {
                if (IniFileLines.ContainsKey(Key.ToString()))
                {
                    ParseResult.AddContent(Key.ToString(), IniFileLines[Key.ToString()]);
                }
            }
            return true;

        }
    }
}
