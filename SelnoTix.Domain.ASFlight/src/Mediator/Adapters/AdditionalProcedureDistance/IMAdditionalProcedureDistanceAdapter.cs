/*
 * Contract for reading, updating and deleting additional procedure distances, each tied to an
 * airport, a procedure identifier, a runway and a point identifier.
 */
using System.Collections.Generic;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters.AdditionalProcedureDistance
{
    public interface IMAdditionalProcedureDistanceAdapter
    {
        IEnumerable<Domain.ASInterfaces.EntityInterfaces.AirportProcedure.IAdditionalProcedureDistance> GetAdditionalProcedureDistances(IAirport airport, string procedureIdentifier, IRunway runway, string pointIdentifier);
        /// <summary>
        /// Same lookup as the overload above, except that the runway is passed as a string instead
        /// of an IRunway.
        /// </summary>
        IEnumerable<Domain.ASInterfaces.EntityInterfaces.AirportProcedure.IAdditionalProcedureDistance> GetAdditionalProcedureDistances(IAirport airport, string procedureIdentifier, string runway, string pointIdentifier);
        /// <summary>
        /// Takes the distance as a double; this contract does not state its unit.
        /// </summary>
        void UpdateAdditionalDistance(IAirport airport, string procedureIdentifier, IRunway runway, string pointIdentifier, double distance);
        IEnumerable<Domain.ASInterfaces.EntityInterfaces.AirportProcedure.IAdditionalProcedureDistance> GetAdditionalProcedureDistancesForAirport(IAirport airport);
        /// <summary>
        /// Returns every stored item, whatever its airport.
        /// </summary>
        IEnumerable<Domain.ASInterfaces.EntityInterfaces.AirportProcedure.IAdditionalProcedureDistance> GetAllAdditionalProcedureDistances();
        void DeleteAdditionalDistance(Domain.ASInterfaces.EntityInterfaces.AirportProcedure.IAdditionalProcedureDistance item);

    }
}
