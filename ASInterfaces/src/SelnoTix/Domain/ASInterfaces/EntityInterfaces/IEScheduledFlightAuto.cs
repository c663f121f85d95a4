/*
 * Holds a scheduled flight's current data next to the data it was last calculated and filed with,
 * and offers checks for changes between them.
 */
using System;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    /// <summary>
    /// A scheduled flight planned and uploaded automatically, with what was last calculated and filed for it.
    /// </summary>
    public interface IEScheduledFlightAuto
    {
        DateTime Std { get; }
        string MagicString { get; }
        int TotalPax { get; }
        int Infant { get; }
        int CbDestMin { get; }
        int CbLastTotalMinutes { get; }
        int FilingLastTotalMinutes { get; }
        string FilingAlt1 { get; }
        string FilingAlt2 { get; }
        string FilingFlightLevel { get; }
        string FilingRouteKey { get; }
        string FilingStatus { get; }
        CalculationState CalculationOfFlight { get; }
        bool ReadyForCalculation { get; }
        bool ReadyForRecalculation { get; }
        bool UploadedToCBBefore { get; }
        bool HasAircraftLoadTypeChanged { get; }
        /// <summary>
        /// AircraftLoad and CbAircraftLoad are kept apart, and IsAircraftLoadOfType and
        /// IsCbAircraftLoadOfType test each one against an ELoadTypes value.
        /// </summary>
        IEAircraftLoad AircraftLoad { get; }
        IEAircraftLoad CbAircraftLoad { get; }
        bool HasAircraftChanged();
        bool HasCrewChanged();
        /// <summary>
        /// The pax count and the allowed difference are passed in as arguments rather than read
        /// from this object.
        /// </summary>
        bool HasPaxChanged(int paxAuto, int paxDifference);
        bool IsAircraftLoadOfType(ELoadTypes loadType);
        bool IsCbAircraftLoadOfType(ELoadTypes loadType);
    }
}
