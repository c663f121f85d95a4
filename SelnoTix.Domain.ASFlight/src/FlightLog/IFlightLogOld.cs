/*
 * Describes a calculated flight log: its airports, ASTime durations, parent flight specification,
 * ATC route, main log location and content, and the flight sequences for alternates, departure
 * alternate and DPP legs. The airports, times, ramp state and parent are read-only; every other
 * member is settable.
 */
namespace SelnoTix.Domain.ASFlight.FlightLog
{
    using SelnoTix.Domain.Aircraft;
    using SelnoTix.NavigationDatabase.Interfaces;
    using SelnoTix.Utility.ASUnits.Time;
    using System;
    using global::SelnoTix.Domain.ASInterfaces.EntityInterfaces;
    using System.IO;
    using SelnoTix.Utility.ASUnits.ASMass;

    public interface IFlightLogOld
    {
        EAircraftState AircraftRampState { get; }

        IEPDFFlightLogSpecification PDFSpecficiation { get; set; }

        Guid Id { get; set; }

        IAirport DestinationAirport { get; }

        IAirport DepartureAirport { get; }

        ASTime FlightDuration { get; }

        ASTime FlightDestinationTime { get; }

        ASTime ATCEndurance { get; }

        IEFlightSpecification Parrent { get; }

        string CalculatedATCRoute { get; set; }

        DirectoryInfo MainLogPath { get; set; }

        IEFlightLogFileContent MainLogContent { get; set; }

        EFlightSequence Alternate1Sequence { get; set; }

        EFlightSequence Alternate2Sequence { get; set; }

        EFlightSequence DepartureAlternateSequence { get; set; }

        EFlightSequence DPPSequence { get; set; }

        EFlightSequence DPPAlternateSequence { get; set; }

        ASMass CalculatedPayload { get; set; }

        string STARIdent { get; set; }

        string SIDIdent { get; set; }

        /// <summary>
        /// Typed string, not ASTime like the times above.
        /// </summary>
        string HoldingFuelMinuttes { get; set; }

        string HoldingFuelDescription { get; set; }
    }
}
