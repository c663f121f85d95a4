/*
 * Gives the SID/STAR availability manager the account's rules, read from sidstaravlb.csv. Each row
 * becomes an ESIDSTARAvailability with its airports resolved through the AirportManager, its times
 * parsed as UTC and its availability flag read by MFlightRuleCSVReader.Flag. Rows whose airport
 * cannot be resolved are dropped. Every call reads the file again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.Airport;
using SelnoTix.Domain.ASFlight.Entity.FlightSIDSTARAvailability;

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters.SIDSTARAvailability
{
    /// <summary>
    /// The account's SID/STAR availability rules, sidstaravlb.csv (11 columns): airport (ICAO),
    /// runway, procedure, en-route point, from/to airport, from time, to time (UTC, yyyy-MM-dd HH:mm),
    /// available (Y), aircraft type, remarks. Empty times and airports apply always and everywhere.
    /// </summary>
    public class MSIDSTARAvailabilityCSVAdapter : IMSIDSTARAvailabilityAdapter
    {
        private readonly string m_File;
        private readonly IUser m_User;

        public MSIDSTARAvailabilityCSVAdapter(string directory, IUser user)
        {
            m_File = Path.Combine(directory, "sidstaravlb.csv");
            m_User = user;
        }

        /// <summary>
        /// Uses MFlightRuleCSVReader.Read rather than ReadRules, because these rows carry no flight
        /// columns.
        /// </summary>
        public IEnumerable<ESIDSTARAvailability> GetSIDSTARAvailability()
        {
            // Airports are resolved as of the current UTC time, for the adapter's user.
            var airportManager = AirportManager.GetInstance(DateTime.UtcNow, m_User);
            // Codes are upper-cased before lookup, so "eddf" and "EDDF" resolve alike. A blank
            // aircraft type becomes null, while blank text fields stay empty strings.
            return MFlightRuleCSVReader.Read(m_File, 11, r => new ESIDSTARAvailability
            {
                Airport = airportManager.GetAirportByICAO(r[0].Trim().ToUpperInvariant()),
                Runway = r[1].Trim(),
                ProcedureIdent = r[2].Trim(),
                PointId = r[3].Trim(),
                FromToAirport = airportManager.GetAirportByICAO(r[4].Trim().ToUpperInvariant()),
                FromTime = Time(r[5]),
                ToTime = Time(r[6]),
                IsAvailable = MFlightRuleCSVReader.Flag(r[7]),
                TypeOfAircraft = string.IsNullOrWhiteSpace(r[8]) ? null : r[8].Trim(),
                Remarks = r[9].Trim()
            }).Where(a => a.Airport != null).ToList();
        }

        /// <summary>
        /// An empty or blank field gives null, which means no limit.
        /// </summary>
        private DateTime? Time(string field)
        {
            if (string.IsNullOrWhiteSpace(field))
                return null;
            DateTime time;
            // Parses a date with a time, or a date alone, which gives midnight of that day. Both
            // are taken as UTC and returned with UTC kind. Any other form throws and names the
            // file.
            if (!DateTime.TryParseExact(field.Trim(), new[] { "yyyy-MM-dd HH:mm", "yyyy-MM-dd" }, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out time))
                throw new InvalidDataException(string.Format("'{0}' - Time '{1}' is not yyyy-MM-dd HH:mm", Path.GetFileName(m_File), field));
            return time;
        }
    }
}
