/*
 * Reads the company routes of the user's current account from a text file in the account's company
 * data folder, and turns the ones that fit a flight into ECompanyFlightRoute objects.
 * GetCompanyRouteRepository caches the parsed list together with the file path and last write
 * time, so repeated calls read the file again only when the account or the file changes.
 * GetCompanyRoutes takes the user from Owner and filters the cached list by airports, route type,
 * validity window and SID or STAR not to be used. It then copies each stored route's name,
 * remarks, levels and filing flag onto a new route. Instances come only from
 * CreateManagerInstance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;
using SelnoTix.Legacy;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.StoredRoutesFoundation;
using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.Domain.ASRoute
{
    /// <summary>
    /// The user's route manager: gives the company routes stored for the user's current account
    /// (the account's PPSRoute.pps, one clsStoredRoute per non-blank line).
    /// </summary>
    public class MRouteManager : IMRouteManager
    {
        private const string PPSRouteFileName = "PPSRoute.pps";

        /// <summary>
        /// Together these form the cache key: the path and UTC write time of the file that
        /// m_CompanyRoutes was read from.
        /// </summary>
        private string m_RouteFile;
        private DateTime m_RouteFileTime;
        private List<clsStoredRoute> m_CompanyRoutes;

        private MRouteManager(IUserSpecificManagersRepository owner)
        {
            Owner = owner;
        }

        public IUserSpecificManagersRepository Owner { get; }

        public static MRouteManager CreateManagerInstance(IUserSpecificManagersRepository owner) => new MRouteManager(owner);

        /// <summary>
        /// The stored routes of the user's current account, read again when the file changes;
        /// null when the account has no route file.
        /// </summary>
        public List<clsStoredRoute> GetCompanyRouteRepository(IUser user)
        {
            // The path depends on the account, so switching accounts changes the cache key.
            string fileName = Path.Combine(PPS2CBSettings.get_CompanyDataDir(user.CurrentAccount), PPSRouteFileName);
            if (!File.Exists(fileName))
            {
                // A missing file gives null and leaves the cache unchanged.
                return null;
            }
            DateTime fileTime = File.GetLastWriteTimeUtc(fileName);
            // Reloads on first use, when the path differs, or when the write time differs in
            // either direction.
            if (m_CompanyRoutes == null || m_RouteFile != fileName || m_RouteFileTime != fileTime)
            {
                var routes = new List<clsStoredRoute>();
                // FileShare.Read lets other readers open the file while it is read, but not
                // writers.
                using (var reader = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read)))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // Lines that hold only blanks are skipped; all other lines go to
                        // clsStoredRoute untrimmed.
                        if (!string.IsNullOrEmpty(line.Trim()))
                        {
                            routes.Add(new clsStoredRoute(line));
                        }
                    }
                }
                // The fields are assigned only after the whole file has been read, so an exception
                // during reading leaves the previous cache in place.
                m_CompanyRoutes = routes;
                m_RouteFile = fileName;
                m_RouteFileTime = fileTime;
            }
            return m_CompanyRoutes;
        }

        /// <summary>
        /// The company routes from departureAirport to destinationAirport of route type routeTo
        /// (any type when empty) valid at departureTime, leaving out those whose SID or STAR the
        /// flight may not use; each carries the given flight rules.
        /// </summary>
        public List<EFlightRoute> GetCompanyRoutes(IEAircraft aircraft, DateTime departureTime, IAirport departureAirport, IAirport destinationAirport,
            IEFlightRules flightRules, string routeTo, IESIDSTARCalculationSpecification sidStarCalculationSpecification,
            Dictionary<string, List<string>> noUseSids, Dictionary<string, List<string>> noUseStars, ASLog log)
        {
            var result = new List<EFlightRoute>();
            // Without an owner or a user, no file is read.
            List<clsStoredRoute> storedRoutes = Owner?.User == null ? null : GetCompanyRouteRepository(Owner.User);
            if (storedRoutes == null || departureAirport == null || destinationAirport == null)
            {
                // The caller gets an empty list here, never null.
                return result;
            }

            foreach (clsStoredRoute stored in storedRoutes)
            {
                // Both ends must match, by ICAO code or by identifier.
                if (!SameAirport(stored.Adep, departureAirport) || !SameAirport(stored.Dest, destinationAirport))
                    continue;
                // A null or empty routeTo accepts every type; otherwise the type must match,
                // ignoring case.
                if (!string.IsNullOrEmpty(routeTo) && !string.Equals(stored.RouteType, routeTo, StringComparison.OrdinalIgnoreCase))
                    continue;
                // Both bounds are inclusive, so a departure exactly at ValidFrom or ValidTo is
                // accepted.
                if (departureTime < stored.ValidFrom || departureTime > stored.ValidTo)
                    continue;
                // A blank SID or STAR ident is never filtered out.
                if (IsNotUsable(noUseSids, stored.SIDIdent) || IsNotUsable(noUseStars, stored.STARIdent))
                {
                    log?.DebugFormat("Company route {0} skipped: SID '{1}' or STAR '{2}' not to be used", stored.Name, stored.SIDIdent, stored.STARIdent);
                    continue;
                }

                var route = new ECompanyFlightRoute(departureAirport, destinationAirport, stored.Route)
                {
                    RouteName = stored.Name,
                    FMSId = stored.Name,
                    RouteRemarks = stored.Remarks,
                    OptimizedRouteId = stored.OptimizedRouteId,
                    RouteSource = ERouteSource.CompanyRouteSource,
                    UseSpecifiedATCRoutingForFiling = stored.UseSpecifiedATCRoutingForFiling ?? false,
                    FlightRules = flightRules,
                    FlightLevel = ParseLevel(stored.FL, 0),
                    MinimumFlightLevel = ParseLevel(stored.MinFL, -1),
                    MaximumFlightLevel = ParseLevel(stored.MaxFL, -1),
                };
                result.Add(route);
            }
            return result;
        }

        /// <summary>
        /// A blank stored ident never matches. Otherwise it is trimmed and compared, ignoring case,
        /// with either airport code.
        /// </summary>
        private static bool SameAirport(string ident, IAirport airport) =>
            !string.IsNullOrWhiteSpace(ident) &&
            (string.Equals(ident.Trim(), airport.ICAO, StringComparison.OrdinalIgnoreCase) ||
             string.Equals(ident.Trim(), airport.Identifier, StringComparison.OrdinalIgnoreCase));

        private static bool IsNotUsable(Dictionary<string, List<string>> notToUse, string procedure)
        {
            if (notToUse == null || string.IsNullOrWhiteSpace(procedure))
                return false;
            // The airport's lists are keyed by runway; a procedure named for any of its runways is not to be used.
            return notToUse.Values.Any(list => list != null && list.Any(p => string.Equals(p, procedure.Trim(), StringComparison.OrdinalIgnoreCase)));
        }

        private static int ParseLevel(string level, int none)
        {
            int value;
            // Null becomes an empty string. NumberStyles.Integer accepts a leading sign, so "-10"
            // gives -10, while "FL350" fails to parse and returns none.
            return int.TryParse((level ?? string.Empty).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : none;
        }
    }
}
