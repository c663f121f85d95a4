using System;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.LegacyFoundation.LanvaDex;

namespace SelnoTix.Domain.ASUploadScheduleFlight.Entity
{
    /// <summary>
    /// A scheduled flight as the schedule gives it now (aircraft, crew, pax, load) beside what was
    /// last uploaded to BraraFen (the Cb values) and last filed with ATC (the Filing values). The
    /// changes between the two decide whether the flight is uploaded and filed again.
    /// </summary>
    public class EScheduledFlightAuto : IEScheduledFlightAuto
    {
        /// <summary>The flight as the schedule delivers it, an FLT record (read as a "Scheduled Flights" flight).</summary>
        public FLTFile FLT { get; set; }
        public DateTime Std { get; set; }
        public string MagicString { get; set; }
        public string Registration { get; set; }
        public string CbRegistration { get; set; }

        // Crew: commander, co-pilot, first and second additional crew member, first cabin attendant.
        public string Cmd { get; set; }
        public string Cop { get; set; }
        public string Acm { get; set; }
        public string Ca1 { get; set; }
        public string CbCmd { get; set; }
        public string CbCop { get; set; }
        public string CbAcm { get; set; }
        public string CbAcm2 { get; set; }
        public string CbCa1 { get; set; }

        public int TotalPax { get; set; }
        public int Infant { get; set; }
        public int TotalCbPax { get; set; }

        /// <summary>Destination EET (minutes) of the flight log last uploaded to BraraFen.</summary>
        public int CbDestMin { get; set; }
        /// <summary>UTC time of the last BraraFen upload; null when never uploaded.</summary>
        public DateTime? CbUploadTime { get; set; }
        /// <summary>UTC time of the last ATC filing; null when never filed.</summary>
        public DateTime? FilingTime { get; set; }

        public string FilingAlt1 { get; set; }
        public string FilingAlt2 { get; set; }
        public string FilingFlightLevel { get; set; }
        public string FilingRouteKey { get; set; }
        public string FilingStatus { get; set; }

        public CalculationState CalculationOfFlight { get; set; }
        public bool ReadyForCalculation { get; set; }
        public bool ReadyForRecalculation { get; set; }

        public IEAircraftLoad AircraftLoad { get; set; }
        public IEAircraftLoad CbAircraftLoad { get; set; }

        public bool UploadedToCBBefore => CbUploadTime.HasValue;

        /// <summary>Whole minutes since the last BraraFen upload (int.MaxValue when never uploaded).</summary>
        public int CbLastTotalMinutes => MinutesSince(CbUploadTime);

        /// <summary>Whole minutes since the last ATC filing (int.MaxValue when never filed).</summary>
        public int FilingLastTotalMinutes => MinutesSince(FilingTime);

        public bool HasAircraftLoadTypeChanged => AircraftLoad != null && CbAircraftLoad != null && AircraftLoad.Type != CbAircraftLoad.Type;

        public bool HasAircraftChanged()
        {
            return UploadedToCBBefore && !string.Equals(Registration, CbRegistration, StringComparison.OrdinalIgnoreCase);
        }

        public bool HasCrewChanged()
        {
            return Cmd != CbCmd || Cop != CbCop || Acm != CbAcm || Ca1 != CbCa1;
        }

        /// <summary>The pax the calculation used differ from those last uploaded by more than the allowed difference.</summary>
        public bool HasPaxChanged(int paxAuto, int paxDifference)
        {
            return Math.Abs(paxAuto - TotalCbPax) > paxDifference;
        }

        public bool IsAircraftLoadOfType(ELoadTypes loadType)
        {
            return AircraftLoad != null && AircraftLoad.Type == loadType;
        }

        public bool IsCbAircraftLoadOfType(ELoadTypes loadType)
        {
            return CbAircraftLoad != null && CbAircraftLoad.Type == loadType;
        }

        private static int MinutesSince(DateTime? time)
        {
            return time.HasValue ? (int)(DateTime.UtcNow - time.Value).TotalMinutes : int.MaxValue;
        }
    }
}
