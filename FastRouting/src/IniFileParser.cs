/*
 * Chooses how to read an ini file by trying each registered parser in registration order and
 * stopping at the first one that accepts the file. InitializeParser must run first. With no
 * parsers registered, ParseIniFile returns false and leaves the result untouched.
 */
using System.Collections.Generic;

namespace FastRouting
{
    public class IniFileParser
    {
        public enum IniFileKeys
        {
            SHOWAIRWAY,
            SHOWROUTE,
            UNIQUEID,
            ADEP,
            DEST,
            FLIGHTLEVEL,
            STD,
            ACFT,
            ATCROUTE,
            OUTPUTDIR,
            ISEROPSFLIGHT,
            EROPSAIRPORTLIST,
            USER,
            ACCOUNT,
            PPSNAME,
            ISPDPFLIGHT,
            PDPPOINT,
            PDPPOINTLAT,
            PDPPOINTLON,
            FLIGHTRULES,
        }
        private ICollection<IniFileParserBase> m_IniFileParsers;


        public IniFileParser()
        {
            m_IniFileParsers = new List<IniFileParserBase>();
        }

        /// <summary>
        /// Order matters here. The normal parser rejects files containing SHOWAIRWAY or SHOWROUTE
        /// lines, so those files fall through to the parsers registered after it.
        /// </summary>
        public void InitializeParser()
        {
            AddParser(new NormalIniFileParser());
            AddParser(new ShowRouteIniFileParser());
            AddParser(new ShowAirwayIniFileParser());
        }

        public void AddParser(IniFileParserBase Parser)
        {
            // Initializing before storing ensures the parser's line dictionary and key list exist
            // before its first parse.
            Parser.InitializeParser();
            m_IniFileParsers.Add(Parser);
        }

        public bool ParseIniFile(string IniFilePath, ref IniFileBase result)
        {
            foreach (IniFileParserBase FileParser in m_IniFileParsers)
            {
                // Each parser reads the file again by itself. A false return means the file was
                // rejected or unreadable, and the next parser is tried.
                if (FileParser.ParseIniFile(IniFilePath, ref result))
                {
                    return true;
                }
            }
            return false;
        }

    }
}
