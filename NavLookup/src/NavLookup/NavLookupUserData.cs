/*
 * Builds, per user, an in-memory set of that user's own airports and user-defined waypoints, and
 * answers identifier lookups against them. The user constructor first fills the airport list from
 * the airport manager. It then reads the waypoint list from a semicolon-separated CSV file in the
 * user's shared data folder, parsed through a ten-column mapper. The lookup methods only read
 * these lists and turn any hits into RoutePoint objects marked as user-defined.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;

using ASConfiguration;

using SelnoTix.Domain.NavLookup;
using SelnoTix.Foundation.ASCSVUtility;
using SelnoTix.Utility.ASIoUtility;
using SelnoTix.Utility.AtcRouteResolver.Contract;
using SelnoTix.Utility.TalnoRex;

using AsUser = ASInterfaces.UserInterfaces.IUser;
using CsvMapperDUdwp = SelnoTix.Foundation.ASCSVUtility.CsvMapper<SelnoTix.Domain.ASNAV.Entity.UserDefinedWaypointDTO>;
using MGenericConverterD = SelnoTix.Foundation.ASCSVUtility.MGenericConverter<double>;
using MGenericConverterS = SelnoTix.Foundation.ASCSVUtility.MGenericConverter<short>;
using udpwDTO = SelnoTix.Domain.ASNAV.Entity.UserDefinedWaypointDTO;

namespace NavLookup
{
    class NavLookupUserData
    {
        /// <summary>
        /// User airports converted to RoutePoint, searched by identifier in GetUserAirport.
        /// </summary>
        private List<RoutePoint> customairports;
        /// <summary>
        /// Waypoints read from the user CSV file; LoadUserDefinedWaypoints replaces this list with
        /// a new one.
        /// </summary>
        private List<SelnoTix.NavigationDatabase.Entity.EUserWaypoint> customWaypoints;
        /// <summary>
        /// File name joined to the user's shared data directory to locate the waypoint file.
        /// </summary>
        private const string m_Filename = "usernav.csv";

        public long UserId { get; }

        public NavLookupUserData()
        {
            customairports = new List<RoutePoint>();
            customWaypoints = new List<SelnoTix.NavigationDatabase.Entity.EUserWaypoint>();
            // long.MinValue marks an instance built without a user; the other constructor leaves
            // UserId at 0 when it is given null.
            UserId = long.MinValue;
        }

        public NavLookupUserData(AsUser user)
        {
            customairports = new List<RoutePoint>();
            customWaypoints = new List<SelnoTix.NavigationDatabase.Entity.EUserWaypoint>();
            // A null user yields empty lists and UserId 0. Airports load first; a missing or
            // malformed waypoint file throws out of the constructor, so no instance is returned.
            if (user != null)
            {
                LoadCustomAirports(user);
                LoadUserDefinedWaypoints(user);
                UserId = user.Id;
            }
        }

        private void LoadCustomAirports(AsUser user)
        {
            // Airports come from the airport manager built for the current UTC time and this user.
            IEnumerable<SelnoTix.NavigationDatabase.Interfaces.IAirport> ilist = SelnoTix.Domain.Airport.AirportManager.GetInstance(DateTime.UtcNow, user).GetUserAirports();

            if (ilist.Count() > 0)
            {
                foreach (SelnoTix.NavigationDatabase.Interfaces.IAirport ia in ilist)
                {
                    string identifier = ia.GetIdentifier();
                    double lat = ia.Position.Latitude;
                    double lon = ia.Position.Longitude;
                    string fir = string.Empty;
                    // A null FIR becomes an empty string, so user airports built here carry a
                    // non-null FIR.
                    if (ia.FIR != null)
                        fir = ia.FIR;
                    string name = ia.DisplayName();
                    string magVar = MagneticVariationDoubleToString(ia.MagneticVariation);
                    string cruisetable = string.Empty;
                    // CruiseTable is left empty and Type is UserDefined for each user airport.
                    RoutePoint rp = new RoutePoint { Identifier = identifier, Latitude = lat, Longitude = lon, FIR = fir, Name = name, MagneticVariation = magVar, CruiseTable = cruisetable, Type = PointType.UserDefined };
                    customairports.Add(rp);
                }
            }
        }

        private void LoadUserDefinedWaypoints(AsUser user)
        {
            var idapp = EApplication.GenericInstance;
            ASDirectory sharedTempDir = idapp.ApplicationSettings.GetSharedDataDir(SelnoTix.Domain.ASInterfaces.SettingsInterfaces.PPSDataType.UserData, user.CurrentAccount);
            ASFileName sDistancesLocation = new ASFileName($@"{sharedTempDir}\{m_Filename}");

            // A missing file throws, so a user without usernav.csv cannot get an instance through
            // this constructor.
            if (!sDistancesLocation.Exists)
                throw new Exception($"{sDistancesLocation.Name} not found");

            CsvMapperDUdwp userDefinedWaypointCsvMapper = CreateUserDefinedWaypointCsvMapper();
            #region Check for CSV File Error
            // The mapper must report exactly the ten columns mapped in
            // CreateUserDefinedWaypointCsvMapper, indexes 0 to 9.
            int nbr_headers = userDefinedWaypointCsvMapper.GetHeaders().Length;
            const int exp_headers = 10;
            if (nbr_headers != exp_headers)
                throw new Exception($@"'{m_Filename}' -  Missing columns - Mapped '{nbr_headers}' - Expected '{exp_headers}'");
            #endregion

            // Rows are split on ';'.
            List<udpwDTO> UserDefinedWaypoints = ASCSVHelper.readCsvFile(sDistancesLocation.Name, userDefinedWaypointCsvMapper, ';', false);
            customWaypoints = new List<SelnoTix.NavigationDatabase.Entity.EUserWaypoint>();
            foreach (var item in UserDefinedWaypoints)
            {
                // Latitude and Longitude are mapped as strings and go through clsPosition before
                // their values reach EPoint.
                SelnoTix.Legacy.Navigation.clsPosition position = new SelnoTix.Legacy.Navigation.clsPosition(item.Latitude, item.Longitude);
                SelnoTix.NavigationDatabase.Entity.EPoint point = new SelnoTix.NavigationDatabase.Entity.EPoint(
                    -1, position.Latitude, position.Longitude,
                    string.Empty, string.Empty, item.Ident, item.Icao, item.MagneticVariation.ToString(),
                    item.Frequency.ToString(CultureInfo.InvariantCulture), item.Name);
                SelnoTix.NavigationDatabase.Entity.EUserWaypoint wp_udef = new SelnoTix.NavigationDatabase.Entity.EUserWaypoint(point, "U", 6);
                customWaypoints.Add(wp_udef);
            }
        }

        private CsvMapperDUdwp CreateUserDefinedWaypointCsvMapper()
        {
            CsvMapper<udpwDTO> userDefinedWaypointCsvMapper = new CsvMapper<udpwDTO>();
            // Blank frequency cells become 0; other cells go through PPSNumbers.ParsePPSDouble
            // with 0 as its second argument.
            MGenericConverterD doubleFormat = new MGenericConverterD(
                (string str) => { return string.IsNullOrWhiteSpace(str) ? (double)0 : PPSNumbers.ParsePPSDouble(str, 0); },
                (double doubleValue) => { return doubleValue.ToString(CultureInfo.InvariantCulture); });
            // Blank or unparsable magnetic variation becomes 0 instead of failing the read: "abc"
            // gives 0, and so does "40000", which is outside short's range of -32768 to 32767.
            MGenericConverterS shortFormat = new MGenericConverterS(
                (string str) => { if (string.IsNullOrWhiteSpace(str)) return (short)0; short result; if (short.TryParse(str, out result)) return result; else return (short)0; },
                (short doubleValue) => { return doubleValue.ToString(CultureInfo.InvariantCulture); });

            // Indexes 0 to 9 give the ten columns that the header check in
            // LoadUserDefinedWaypoints expects, so adding or removing a mapping breaks that check.
            userDefinedWaypointCsvMapper.SetMapping<string>(0, udwp => udwp.Ident);
            userDefinedWaypointCsvMapper.SetMapping<string>(1, udwp => udwp.Icao);
            userDefinedWaypointCsvMapper.SetMapping<double>(2, udwp => udwp.Frequency);
            userDefinedWaypointCsvMapper.setConverter(2, doubleFormat);
            userDefinedWaypointCsvMapper.SetMapping<string>(3, udwp => udwp.Latitude);
            userDefinedWaypointCsvMapper.SetMapping<string>(4, udwp => udwp.Longitude);
            userDefinedWaypointCsvMapper.SetMapping<short>(5, udwp => udwp.MagneticVariation);
            userDefinedWaypointCsvMapper.setConverter(5, shortFormat);
            userDefinedWaypointCsvMapper.SetMapping<string>(6, udwp => udwp.Type);
            userDefinedWaypointCsvMapper.SetMapping<string>(7, udwp => udwp.Name);
            userDefinedWaypointCsvMapper.SetMapping<string>(8, udwp => udwp.NoInUse8);
            userDefinedWaypointCsvMapper.SetMapping<string>(9, udwp => udwp.Comment);
            return userDefinedWaypointCsvMapper;
        }

        /// <summary>
        /// Encodes a variation in degrees as a hemisphere letter followed by four digits of tenths
        /// of a degree: -3.5 becomes 35 and gives W0035, 2 gives E0020, and 0 counts as east,
        /// giving E0000.
        /// </summary>
        private string MagneticVariationDoubleToString(double variation)
        {
            string result = "";
            if (variation < 0)
            {
                result = "W";
            }
            else
            {
                result = "E";
            }
            result += string.Format("{0:0000}", Math.Abs(variation * 10));
            return result;
        }

        public RoutePoint GetUserAirport(string airport)
        {
            // Linear scan using case-sensitive ordinal string equality; the first match wins, and
            // null means not found.
            foreach (RoutePoint rp in customairports)
            {
                if (rp.Identifier == airport)
                    return rp;
            }
            return null;
        }

        public IEnumerable<RoutePoint> GetUserDefinedWaypoint(string point)
        {
            if (customWaypoints == null)
                return Enumerable.Empty<RoutePoint>();
            // A leading asterisk in the query is accepted, so "*ABC" and "ABC" both match waypoint
            // ABC; every match is returned, duplicates included.
            IEnumerable<SelnoTix.NavigationDatabase.Entity.EUserWaypoint> rps = customWaypoints.Where(wp => wp.Identifier == point || "*" + wp.Identifier == point);
            // CruiseTable is not set on these points, while LoadCustomAirports sets it to an empty
            // string.
            List<RoutePoint> rps_ = rps.Select(p => new RoutePoint
            {
                Identifier = p.Identifier,
                Latitude = p.Position.Latitude,
                Longitude = p.Position.Longitude,
                FIR = p.FIR,
                Name = p.Name,
                MagneticVariation = p.MagneticVariationString,
                Type = PointType.UserDefined
            }).ToList();
            // rps is a deferred query, so Any runs the filter again; an empty result returns
            // Enumerable.Empty rather than the empty list.
            if (rps.Any()) return rps_;
            return Enumerable.Empty<RoutePoint>();

        }

        public bool IsUserDefinedWaypoint(string point)
        {
            if (customWaypoints == null)
                return false;
            // Same matching rule as GetUserDefinedWaypoint, including the asterisk form.
            return customWaypoints.Any(wp => wp.Identifier == point || "*" + wp.Identifier == point);
        }
    }
}
