/*
 * Works out which SID and STAR procedures at an airport a flight must not use and hands them to a
 * flight route controller. For each kind, it loads the user's availability entries for the flight
 * and matches every procedure of the airport against them. It then records the matched identifiers
 * per runway in the user's no-use store. Finally it reads back everything stored for the user,
 * flattens it and sets it on a newly created route controller under the airport's identifier. A
 * null airport or the licence check below skips all of this.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.Mediator;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASRoute.Entity;
using SelnoTix.Domain.ASRoute.FlightRouteController;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.NavigationDatabase.Route;
using ASConfiguration;

namespace SelnoTix.Controller.FlightDataController {
    public class SidStarAvailabilityHelper {
        public void AddSidStarAvailabilitiesForAirport(IUser user, IAirport airport, EFlightSpecification flightSpecification) {
            AddSidAvailabilitiesForAirport(user, airport, flightSpecification);
            AddStarAvailabilitiesForAirport(user, airport, flightSpecification);
        }

        public void AddSidAvailabilitiesForAirport(IUser user, IAirport airport, EFlightSpecification flightSpecification) {
            if (airport == null)
                return;

            var license = EApplication.GenericInstance.GetUserLicenseManager().GetUserLicense(user, false);
            // Returns early and stores nothing when the licence includes RunwayToRunway and the
            // runway selection manager reports false for this flight; a null licence or module set
            // does not stop the work.
            if (license?.LicensedModules != null && license.LicensedModules.RunwayToRunway 
                                                && !EApplication.UserInstance(user).RunwaySelectionManager.GetNoUseSidStars(flightSpecification)) {
                return;
            }

            var csvAvailabilities = EApplication.UserInstance(user).SIDSTARAvailabilityManager.GetSIDSTARAvailability(flightSpecification);
            var flightRouteController = new FlightRouteControllerFactory().CreateFlightRouteController(flightSpecification.User, flightSpecification.DepartureTime, null, null);
            var sidCollection = flightRouteController.GetSidCollection(airport);
            // A missing SID collection counts as no procedures: nothing new is stored, but the
            // read-back below still runs.
            List<ISidStarWrapper> procedures = sidCollection?.SIDCollection ?? new List<ISidStarWrapper>();
            var noUseSids = FilterByCSVAvailabilities(procedures, csvAvailabilities, flightSpecification);
            MSIDSTARAvailabilityManager.AddNoUseSids(user, airport.Identifier, noUseSids);
            var allNoUseSids = MSIDSTARAvailabilityManager.GetAllNoUseSidsForUser(user);
            // Merges the inner lists of each outer key into one list, e.g. key K holding {A: [x],
            // B: [y, z]} becomes K: [x, y, z]; duplicates across inner lists are kept.
            var flat = new Dictionary<string, List<string>>();
            foreach (var outerKey in allNoUseSids.Keys) {
                flat.Add(outerKey, new List<string>());
                foreach (var innerDictValues in allNoUseSids[outerKey].Values) {
                    flat[outerKey].AddRange(innerDictValues);
                }
            }
            // The whole flattened map for the user is nested under this airport's identifier
            // alone.
            flightRouteController.SetNoUseSids(new Dictionary<string, Dictionary<string, List<string>>> {{airport.Identifier, flat}});
        }

        public void AddStarAvailabilitiesForAirport(IUser user, IAirport airport, EFlightSpecification flightSpecification) {
            if (airport == null)
                return;

            var license = EApplication.GenericInstance.GetUserLicenseManager().GetUserLicense(user, false);
            if (license?.LicensedModules != null && license.LicensedModules.RunwayToRunway 
                && !EApplication.UserInstance(user).RunwaySelectionManager.GetNoUseSidStars(flightSpecification)) {
                return;
            }

            var csvAvailabilities = EApplication.UserInstance(user).SIDSTARAvailabilityManager.GetSIDSTARAvailability(flightSpecification);
            var flightRouteController = new FlightRouteControllerFactory().CreateFlightRouteController(flightSpecification.User, flightSpecification.DepartureTime, null, null);
            var starCollection = flightRouteController.GetStarCollection(airport);
            // Same steps as the SID path, using the STAR collection and the no-use STAR store.
            List<ISidStarWrapper> procedures = starCollection?.STARCollection ?? new List<ISidStarWrapper>();
            var noUseStars = FilterByCSVAvailabilities(procedures, csvAvailabilities, flightSpecification);
            MSIDSTARAvailabilityManager.AddNoUseStars(user, airport.Identifier, noUseStars);
            var allNoUseStars = MSIDSTARAvailabilityManager.GetAllNoUseStarsForUser(user);
            var flat = new Dictionary<string, List<string>>();
            foreach (var outerKey in allNoUseStars.Keys) {
                flat.Add(outerKey, new List<string>());
                foreach (var innerDictValues in allNoUseStars[outerKey].Values) {
                    flat[outerKey].AddRange(innerDictValues);
                }
            }
            flightRouteController.SetNoUseStars(new Dictionary<string, Dictionary<string, List<string>>> {{airport.Identifier, flat}});
        }

        private Dictionary<string, List<string>> FilterByCSVAvailabilities(IEnumerable<ISidStarWrapper> procedures, IEnumerable<IESIDSTARAvailability> csvAvailabilities, IEFlightSpecification flightSpecification) {
            // With no availability entries no procedure is blocked, so the result is an empty map.
            if (csvAvailabilities == null || !csvAvailabilities.Any()) {
                return new Dictionary<string, List<string>>();
            }
            var noUseProcedures = new Dictionary<string, List<string>>();
            foreach (var procedure in procedures) {
                if (procedure == null) continue;
                var csv = FilterByCSVAvailabilities(procedure, csvAvailabilities, flightSpecification);
                if (csv == null) continue;
                // Keyed by the runway of the matched availability entry, not the procedure's own
                // runway; each identifier is listed once per runway.
                if (!noUseProcedures.ContainsKey(csv.Runway))
                    noUseProcedures.Add(csv.Runway, new List<string>());
                if (!noUseProcedures[csv.Runway].Contains(procedure.Identifier))
                    noUseProcedures[csv.Runway].Add(procedure.Identifier);
            }

            return noUseProcedures;
        }

        /// <summary>
        /// Returns the first availability entry that applies to this procedure and flight, or null
        /// when none applies or the query throws.
        /// </summary>
        public IESIDSTARAvailability FilterByCSVAvailabilities(ISidStarWrapper procedure, IEnumerable<IESIDSTARAvailability> csvAvailabilities, IEFlightSpecification flightSpecification) {
            try {
                // The entry's airport must be set and match. Otherwise a null or blank field acts
                // as a wildcard, except that an entry must name exactly one of PointId and
                // ProcedureIdent, so an entry with both or neither never matches. E.g. an entry
                // with PointId P and no ProcedureIdent matches every procedure at its airport
                // whose en-route point is P, provided the aircraft, the inclusive departure-time
                // window and the destination also fit.
                return csvAvailabilities.
                    Where(a => a.Airport != null && a.Airport.Identifier == procedure.AirportIdentifier).
                    Where(a => a.TypeOfAircraft == null || a.TypeOfAircraft.Equals(flightSpecification.Aircraft)).
                    Where(a => string.IsNullOrWhiteSpace(a.PointId) != string.IsNullOrWhiteSpace(a.ProcedureIdent)).
                    Where(a => string.IsNullOrWhiteSpace(a.PointId) || a.PointId == procedure.EnroutePointIdentifier).
                    Where(a => string.IsNullOrWhiteSpace(a.ProcedureIdent) || a.ProcedureIdent == procedure.Identifier).
                    Where(a => a.FromTime == null || a.FromTime <= flightSpecification.DepartureTime).
                    Where(a => a.ToTime == null || a.ToTime >= flightSpecification.DepartureTime).
                    Where(a => a.FromToAirport == null || a.FromToAirport == flightSpecification.DestinationAirport).
                    FirstOrDefault();
            } catch (Exception e) {
                // Logs the procedure's identifying fields, with NULL for missing ones, and treats
                // the procedure as unmatched.
                ASLogManager.Instance.GetLogger(typeof(SidStarAvailabilityHelper)).Warning("Procedure:" + (procedure?.Identifier ?? "NULL") + " Runway:" + (procedure?.RunwayIdentifier ?? "NULL") + " Point:" + (procedure?.EnroutePointIdentifier ?? "NULL"),e);
                return null;
            }
        }
    }
}
