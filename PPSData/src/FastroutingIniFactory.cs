/*
 * Writes a Fastrouting.ini file of semicolon-separated KEY;value lines and returns its quoted path
 * for use as a command-line argument. Two public overloads accept either airport and aircraft
 * objects or plain identifier strings. The object path reduces to identifiers, so both end in one
 * writer. The factory is a single shared instance, and its IniFileDir is resolved lazily to a
 * default folder unless it is set. Every call writes to the same file name in that directory.
 */
using SelnoTix.Domain.Aircraft;
using SelnoTix.Legacy;
using SelnoTix.NavigationDatabase.Interfaces;
using ASInterfaces.UserInterfaces;
using SelnoTix.Utility.ASIoUtility;
using System;
using System.IO;
using System.Text;

namespace PPSData
{
    public class FastroutingIniFactory
    {
        /// <summary>
        /// Selects which optional lines the file carries: ShowRoute and ShowAirway each add a
        /// leading command line, while Normal adds the ATCROUTE line instead.
        /// </summary>
        public enum StartUpMode
        {
            Normal,
            ShowRoute,
            ShowAirway
        }

        private static readonly object m_InstanceLock = new object();
        private ASDirectory m_IniFileDir;

        private FastroutingIniFactory()
        {
        }

        private static FastroutingIniFactory m_Instance;
        /// <summary>
        /// Takes the lock on every call so concurrent first calls still create only one instance,
        /// which all callers then share along with its IniFileDir.
        /// </summary>
        public static FastroutingIniFactory Instance()
        {
            lock (m_InstanceLock)
            {
                if (m_Instance is null)
                    m_Instance = new FastroutingIniFactory();
                return m_Instance;
            }
        }

        /// <summary>
        /// Returns the file path wrapped in double quotes so that a path containing spaces stays a
        /// single argument; it returns an empty string if no file exists after writing.
        /// </summary>
        public string GetFastRoutingArgs(StartUpMode StartUpMode, IUser user, Guid uniqueId, IAirport ADEP, IAirport DEST
            , int Flightlevel, DateTime DepartureTime, EAircraft Aircraft, ASDirectory OutputDir
            , bool isExOPSFlight, string eropsAirportList, string ATCRoute, string AirwayId)
        {
            string strFastRoutingArgs = "";

            string iniFile = GenerateFastRoutingIniFile(StartUpMode, user, uniqueId, ADEP, DEST, Flightlevel, DepartureTime,
                Aircraft, OutputDir, isExOPSFlight, eropsAirportList, ATCRoute, AirwayId);
            if (File.Exists(iniFile))
            {
                strFastRoutingArgs = string.Format(@"""{0}""", iniFile);
            }

            return strFastRoutingArgs;
        }

        /// <summary>
        /// Works the same as the object overload, but the airports and the aircraft arrive as
        /// identifier text that is written into the file unchanged.
        /// </summary>
        public string GetFastRoutingArgs(StartUpMode StartUpMode, IUser user, Guid uniqueId, string ADEPString, string DESTString
            , int Flightlevel, DateTime DepartureTime, string AircraftIdent, ASDirectory OutputDir
            , bool isExOPSFlight, string eropsAirportList, string ATCRoute, string AirwayId)
        {
            string strFastRoutingArgs = "";

            string iniFile = GenerateFastRoutingIniFile(StartUpMode, user, uniqueId, ADEPString, DESTString, Flightlevel, DepartureTime,
                AircraftIdent, OutputDir, isExOPSFlight, eropsAirportList, ATCRoute, AirwayId);
            if (File.Exists(iniFile))
            {
                strFastRoutingArgs = string.Format(@"""{0}""", iniFile);
            }

            return strFastRoutingArgs;
        }

        private string GenerateFastRoutingIniFile(StartUpMode StartUpMode, IUser user, Guid uniqueId, IAirport ADEP
            , IAirport DEST, int Flightlevel, DateTime DepartureTime, EAircraft Aircraft, ASDirectory OutputDir
            , bool isExOPSFlight, string eropsAirportList, string ATCRoute, string AirwayId)
        {
            // Reduces the airports to their Identifier and the aircraft to its Name, so both entry
            // points share the string-based writer.
            return GenerateFastRoutingIniFile(StartUpMode, user, uniqueId, ADEP.Identifier, DEST.Identifier, Flightlevel, DepartureTime,
                Aircraft.Name, OutputDir, isExOPSFlight, eropsAirportList, ATCRoute, AirwayId);
        }

        private string GenerateFastRoutingIniFile(StartUpMode StartUpMode, IUser user, Guid uniqueId, string ADEPString
            , string DESTString, int Flightlevel, DateTime DepartureTime, string AircraftIdent, ASDirectory OutputDir
            , bool isExOPSFlight, string eropsAirportList, string ATCRoute, string AirwayId)
        {
            // Throws before anything is written when the target directory is missing.
            if (!IniFileDir.Exists)
                throw new Exception(string.Format("Error generating FastRouting ini file - the Output dir {0} doesn't exist", OutputDir));

            // Mode lines come first, then the fixed keys in this order, each line ending with the
            // platform newline.
            var sb = new StringBuilder();

            if (StartUpMode == StartUpMode.ShowRoute)
            {
                if (string.IsNullOrEmpty(ATCRoute))
                {
                    sb.AppendLine("SHOWROUTE;"); // this is a trick to prevent the user to see the last stored ATC route
                }
                else
                {
                    sb.AppendLine(string.Format("SHOWROUTE;{0}", ATCRoute));
                }
            }

            if (StartUpMode == StartUpMode.ShowAirway)
            {
                if (string.IsNullOrEmpty(AirwayId))
                {
                    // With no airway, the command is still written, with an empty value rather
                    // than left out.
                    sb.AppendLine("SHOWAIRWAY;");
                }
                else
                {
                    sb.AppendLine(string.Format("SHOWAIRWAY;{0}", AirwayId));
                }
            }
            
            sb.AppendLine(string.Format("UniqueId;{0}", uniqueId.ToString()));
            sb.AppendLine(string.Format("ADEP;{0}", ADEPString));
            sb.AppendLine(string.Format("DEST;{0}", DESTString));
            sb.AppendLine(string.Format("FLIGHTLEVEL;{0}", Flightlevel.ToString()));
            // Departure time becomes twelve digits, year through minute, on a 24-hour clock with
            // no separators, so 14:07 ends the value with 1407.
            sb.AppendLine(string.Format("STD;{0}", DepartureTime.ToString("yyyyMMddHHmm")));
            sb.AppendLine(string.Format("ACFT;{0}", AircraftIdent));
            if (StartUpMode == StartUpMode.Normal)
            {
                if (string.IsNullOrEmpty(ATCRoute))
                {
                    sb.AppendLine(string.Format("ATCROUTE;{0}", "NewRoute")); // this is a trick to prevent the user to see the last stored ATC route
                }
                else
                {
                    sb.AppendLine(string.Format("ATCROUTE;{0}", ATCRoute));
                }
            }
            
            sb.AppendLine(string.Format("OUTPUTDIR;{0}", OutputDir.Path));
            // bool.ToString writes "True" or "False".
            sb.AppendLine(string.Format("ISEROPSFLIGHT;{0}", isExOPSFlight.ToString()));
            sb.AppendLine(string.Format("EROPSAIRPORTLIST;{0}", eropsAirportList));
            sb.AppendLine(string.Format("USER;{0}", user.UserName.UserName));
            // The fixed file name means each call replaces the previous file in this directory.
            var iniFile = Path.Combine(IniFileDir.Path, "Fastrouting.ini");
            File.WriteAllText(iniFile, sb.ToString());
            if (!File.Exists(iniFile))
                throw new Exception("Error writing Fastrouting ini file");
            return iniFile;
        }

        /// <summary>
        /// Resolves to GetDefaultIniFileDir on first read; setting null makes the next read fall
        /// back to the default again.
        /// </summary>
        public ASDirectory IniFileDir
        {
            get
            {
                if (m_IniFileDir is null)
                    m_IniFileDir = GetDefaultIniFileDir();
                return m_IniFileDir;
            }
            set
            {
                m_IniFileDir = value;
            }
        }

        /// <summary>
        /// Builds a new directory object for a "Fastrouting" subfolder of the temp communications
        /// folder on each call; only the IniFileDir getter caches it.
        /// </summary>
        public ASDirectory GetDefaultIniFileDir()
        {
            return new ASDirectory(MFileLocationsManager.Instance().TempCommunicationsFolder(), "Fastrouting", true);
        }
    }
}
