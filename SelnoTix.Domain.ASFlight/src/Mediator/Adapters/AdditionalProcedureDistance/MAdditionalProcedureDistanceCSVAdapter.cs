/*
 * Keeps per-account extra procedure distances in a semicolon-separated file. Every query reads the
 * whole file again through MFlightRuleCSVReader and filters the parsed rows in memory. A row is
 * keyed by airport, procedure, runway and point. Updates and deletes read all rows without
 * resolving airports, change the list by that key, then rewrite the whole file with the header
 * first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.Airport;
using SelnoTix.Domain.ASFlight.Entity.AdditionalProcedureDistance;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces.AirportProcedure;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters.AdditionalProcedureDistance
{
    /// <summary>
    /// The account's extra procedure distances, addprocdist.csv (5 columns): airport (ICAO),
    /// procedure, runway, en-route point, distance (NM).
    /// </summary>
    public class MAdditionalProcedureDistanceCSVAdapter : IMAdditionalProcedureDistanceAdapter
    {
        /// <summary>
        /// Write always puts this as the first line. Its column order matches the indices parsed in
        /// Read.
        /// </summary>
        private const string Header = "Apt;Proc;Rwy;Point;Dist";
        private readonly string m_File;
        private readonly IUser m_User;

        public MAdditionalProcedureDistanceCSVAdapter(string directory, IUser user)
        {
            m_File = Path.Combine(directory, "addprocdist.csv");
            m_User = user;
        }

        public IEnumerable<IAdditionalProcedureDistance> GetAdditionalProcedureDistances(IAirport airport, string procedureIdentifier, IRunway runway, string pointIdentifier) =>
            GetAdditionalProcedureDistances(airport, procedureIdentifier, runway?.Identifier, pointIdentifier);

        /// <summary>
        /// Keys are compared with ordinal string equality on trimmed values, so case matters except
        /// for the airport column. An empty runway column is read as "", so a null runway argument
        /// matches no row.
        /// </summary>
        public IEnumerable<IAdditionalProcedureDistance> GetAdditionalProcedureDistances(IAirport airport, string procedureIdentifier, string runway, string pointIdentifier) =>
            GetAdditionalProcedureDistancesForAirport(airport).Cast<EAdditionalProcedureDistance>()
                .Where(d => d.ProcedureIdentifier == procedureIdentifier && d.RunwayIdentifier == runway && d.PointIdentifier == pointIdentifier).ToList();

        public IEnumerable<IAdditionalProcedureDistance> GetAdditionalProcedureDistancesForAirport(IAirport airport) =>
            Read(icao => icao == airport?.Identifier ? airport : null).Where(d => d.AirportIdentifier == airport?.Identifier).ToList();

        public IEnumerable<IAdditionalProcedureDistance> GetAllAdditionalProcedureDistances()
        {
            // The airport manager is taken for the current UTC time and this user, and every row's
            // airport is resolved through GetAirportByICAO.
            var airportManager = AirportManager.GetInstance(DateTime.UtcNow, m_User);
            return Read(airportManager.GetAirportByICAO);
        }

        /// <summary>Sets the distance of the procedure point, replacing the one recorded before.</summary>
        public void UpdateAdditionalDistance(IAirport airport, string procedureIdentifier, IRunway runway, string pointIdentifier, double distance)
        {
            // A look-up that returns null leaves the Runway links unset, which Write does not
            // need. All rows with the same key are dropped and the new row goes at the end.
            // Updating a point from 12 to 15 NM therefore leaves one row with 15.
            var rows = Read(icao => null).Where(d => !Same(d, airport.Identifier, procedureIdentifier, runway?.Identifier, pointIdentifier)).ToList();
            rows.Add(new EAdditionalProcedureDistance { AirportIdentifier = airport.Identifier, ProcedureIdentifier = procedureIdentifier, RunwayIdentifier = runway?.Identifier, PointIdentifier = pointIdentifier, Distance = distance });
            Write(rows);
        }

        public void DeleteAdditionalDistance(IAdditionalProcedureDistance item)
        {
            // The item must be an EAdditionalProcedureDistance. Every row with its four key values
            // is removed, not just one.
            var distance = (EAdditionalProcedureDistance)item;
            Write(Read(icao => null).Where(d => !Same(d, distance.AirportIdentifier, distance.ProcedureIdentifier, distance.RunwayIdentifier, distance.PointIdentifier)));
        }

        private static bool Same(EAdditionalProcedureDistance d, string airport, string procedure, string runway, string point) =>
            d.AirportIdentifier == airport && d.ProcedureIdentifier == procedure && d.RunwayIdentifier == runway && d.PointIdentifier == point;

        /// <summary>The rows, each runway taken from its airport as the look-up gives it.</summary>
        private List<EAdditionalProcedureDistance> Read(Func<string, IAirport> airport) =>
            MFlightRuleCSVReader.Read(m_File, 5, r =>
            {
                var distance = new EAdditionalProcedureDistance
                {
                    AirportIdentifier = r[0].Trim().ToUpperInvariant(),
                    ProcedureIdentifier = r[1].Trim(),
                    RunwayIdentifier = r[2].Trim(),
                    PointIdentifier = r[3].Trim(),
                    Distance = double.Parse(r[4].Trim(), CultureInfo.InvariantCulture)
                };
                // Runway stays null when the look-up returns no airport or the airport has no
                // runway with that identifier.
                distance.Runway = airport(distance.AirportIdentifier)?.Runways?.FirstOrDefault(w => w.Identifier == distance.RunwayIdentifier);
                return distance;
            });

        /// <summary>
        /// Overwrites the whole file. Null identifiers are written as empty columns, and distances
        /// use invariant formatting so Read can parse them back.
        /// </summary>
        private void Write(IEnumerable<EAdditionalProcedureDistance> rows) =>
            File.WriteAllLines(m_File, new[] { Header }.Concat(rows.Select(d => string.Join(";", d.AirportIdentifier, d.ProcedureIdentifier, d.RunwayIdentifier, d.PointIdentifier,
                d.Distance.ToString(CultureInfo.InvariantCulture)))));
    }
}
