/*
 * Carries what a recalculation job needs to rerun one flight, plus a job id and a stopwatch.
 */
using SelnoTix.Utility.ASUnits.ASMass;
using System;
using System.Diagnostics;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    /// <summary>
    /// A flight to be recalculated by an automatic recalculation job.
    /// </summary>
    public interface IERecalcFlightSpecification
    {
        Guid JobId { get; }
        /// <summary>
        /// A Stopwatch instance travels with the flight, so elapsed time can be read at any stage
        /// of the job.
        /// </summary>
        Stopwatch SW { get; }
        string OldFlightFLT { get; }
        DateTime EstimatedTimeOfDeparture { get; }
        int FlightLevel { get; }
        int AircraftConfiguration { get; }
        int CruiseProfileId { get; }
        /// <summary>
        /// ActualFuel is an ASMass value, while the flight level and the configuration and profile
        /// ids are plain ints.
        /// </summary>
        ASMass ActualFuel { get; }
        string Alt1 { get; }
        string Alt2 { get; }
        string RCFAirport { get; }
        string RCFRoute { get; }
        string RCFALTAirport { get; }
        string RCFALTRoute { get; }
        string RCFWaypoint { get; }
        System.Collections.Generic.IEnumerable<IERecalcCrewMember> CrewMembers { get; }
    }
}
