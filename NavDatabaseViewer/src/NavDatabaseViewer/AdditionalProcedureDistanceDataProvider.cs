/*
 * Passes lookups of extra procedure distances through to an injected manager. It covers one
 * distance for a given procedure, runway and last point, an airport's entries in a fixed sort
 * order, the full unsorted set, and deletion. The manager reference is the only state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces.AirportProcedure;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASErrorHandling;
using NavigationDatabaseEditor.ViewModel;

namespace NavDatabaseViewer
{
    public class AdditionalProcedureDistanceDataProvider
    {
        /// <summary>
        /// Set once in the constructor and used by every method. Nothing here checks it for null.
        /// </summary>
        private readonly ASInterfaces.ManagerInterfaces.IMAdditionalProcedureDistancesManager _additionalProcedureDistanceManager;

        public AdditionalProcedureDistanceDataProvider(ASInterfaces.ManagerInterfaces.IMAdditionalProcedureDistancesManager additionalProcedureDistanceManager)
        {
            _additionalProcedureDistanceManager = additionalProcedureDistanceManager;
        }

        /// <summary>
        /// Returns the distance of the first matching entry. It returns 0 when the procedure,
        /// runway or last point is null or when the manager finds no match. The airport is not
        /// checked here and goes to the manager as given.
        /// </summary>
        internal double GetAdditionalDistance(IAirport airport, SelnoTix.NavigationDatabase.Entity.ESIDSTAR airportProcedure, IRunway runwayConnection, SelnoTix.NavigationDatabase.Entity.ESIDSTARPoint lastPoint)
        {
            if (airportProcedure == null || runwayConnection == null || lastPoint == null)
            {
                return 0;
            }

            var allAdditionalDistances = new List<IAdditionalProcedureDistance>();
            try
            {
                // ToList takes one snapshot for the emptiness check and First below. A failure is
                // logged at debug level and rethrown, so the caller still gets the exception.
                allAdditionalDistances = _additionalProcedureDistanceManager.GetAdditionalProcedureDistances(airport, airportProcedure.Identifier, runwayConnection, lastPoint.Identifier).ToList();
            }
            catch (Exception e)
            {
                ASLogManager.Instance.GetLogger(typeof(AirportsViewModel)).DebugFormat("Error getting additional procedure distances.{0}{1}", Environment.NewLine, e.ToString());
                throw;
            }

            if (allAdditionalDistances.Any() == false)
            {
                return 0;
            }

            // When several entries match, the first in the manager's order is used. No sort is
            // applied here.
            return allAdditionalDistances.First().Distance;
        }

        internal IEnumerable<IAdditionalProcedureDistance> GetAdditionalProcedureDistancesForAirport(IAirport airport)
        {
            // Sorted by procedure identifier, then runway identifier, then point identifier, and
            // copied into a list so every enumeration sees the same order.
            return _additionalProcedureDistanceManager.GetAdditionalProcedureDistancesForAirport(airport).OrderBy(l => l.ProcedureIdentifier).ThenBy(l => l.Runway.Identifier).ThenBy(l => l.PointIdentifier).ToList();
        }

        internal IEnumerable<IAdditionalProcedureDistance> GetAllAdditionalProcedureDistances()
        {
            return _additionalProcedureDistanceManager.GetAllAdditionalProcedureDistances();
        }

        public void DeleteAdditionalDistance(IAdditionalProcedureDistance item)
        {
            _additionalProcedureDistanceManager.DeleteAdditionalDistance(item);
        }
    }
}
