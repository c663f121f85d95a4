using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.AdapterInterfaces;
using SelnoTix.NavigationDatabase.Interfaces;
using System;
using System.Collections.Generic;

namespace SelnoTix.Domain.Flight
{
    /// <summary>
    /// Same contract as the flight repository interface.
    /// </summary>
    public interface IMFlightFoundationAdapter
    {
        /// <summary>
        /// Returns all flights in the system
        /// </summary>
        ICollection<EFlightSpecification> GetAllFlights();

        /// <summary>
        /// This returns Flight with given Unique Id
        /// </summary>
        /// <param name="UniqueId"></param>
        /// <returns></returns>
        EFlightSpecification GetFlightByUniqueId(Guid UniqueId);


        /// <summary>
        /// Find match to a flight with departure, destination and std
        /// </summary>
        EFlightSpecification GetFlightByDEPDESTSTD(IAirport departureAirport, IAirport destinationAirport, DateTime departureTime);

        /// <summary>
        /// Saves the Flight. Result tells whether 
        /// the flight was saved or if there already was identical flight in database.
        /// </summary>
        SaveFlightResult SaveFlight(EFlightSpecification flight);


    }//eoc   
}
