/*
 * Fills a flight's next-leg specification from the account's schedule. It returns early unless the
 * fuel policy uses the next leg, the flight has an aircraft and a destination, and no next-leg
 * lines are stored yet. Otherwise it fetches the schedule once, filters it to the aircraft and
 * follows it leg by leg. Nothing changes when no leg follows.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.Enums;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference;
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.Controller.FlightDataController.NextLegFlightList
{
    /// <summary>
    /// The legs a flight's fuel plans for: when its fuel policy uses the next leg and the flight holds no
    /// next-leg lines yet, the account's schedule gives the same aircraft's following legs, chained from
    /// the flight's destination; the first of them gives the next leg's minimum required and actual fuel.
    /// </summary>
    public static class NextLegFlightListHandler
    {
        /// <summary>
        /// Field order of each next-leg line, matching the join below.
        /// </summary>
        public const string NextLegDataFormat = "FLT;ACFT;DEP;DEST;STD;STA";

        public static void BuildNextLegSpecification(IUser user, EFlightSpecification flightSpec)
        {
            var policy = flightSpec?.FuelPolicy?.NextLegFuelPolicy;
            // A null flightSpec or fuel policy leaves policy null, which fails the policy test and
            // returns before flightSpec is used further.
            if ((policy != NextLegFuelPolicySettings.UseNextLeg && policy != NextLegFuelPolicySettings.UseNextLegAndReduce)
                || flightSpec.Aircraft == null || flightSpec.DestinationAirport == null
                || flightSpec.NextLegSpecification?.NextLegData?.Count > 0)
            {
                return;
            }
            List<clsFlightInfoPPS> schedule;
            using (var service = WebServiceFactoryFacade.GetLegacyScheduledFlightService())
            {
                // A null schedule from the service is treated as empty.
                schedule = service.RetrieveLegacyScheduledFlights(user.CurrentAccount.Name)?.ToList() ?? new List<clsFlightInfoPPS>();
            }
            var legs = new List<clsFlightInfoPPS>();
            string from = flightSpec.DestinationAirport.ICAO;
            DateTime after = flightSpec.DepartureTime;
            foreach (var leg in schedule.Where(f => f.ACFT == flightSpec.Aircraft.Name).OrderBy(f => ParseTime(f.STD)))
            {
                // A leg is taken only if it departs from where the chain arrived and after the
                // previous departure. From EGLL after 08:00, EGLL to LFPG at 10:00 is taken, then
                // LFPG to EHAM at 13:00; a later EGLL departure is skipped because the chain has
                // moved on.
                if (ParseTime(leg.STD) > after && string.Equals(leg.DEP, from, StringComparison.OrdinalIgnoreCase))
                {
                    legs.Add(leg);
                    from = leg.DEST;
                    after = ParseTime(leg.STD);
                }
            }
            if (legs.Count == 0)
            {
                return;
            }
            // The fuel values come from the first chained leg and are read as pounds.
            flightSpec.NextLegSpecification = new EFLTNextLegFlightSpecification(
                legs.Select(l => string.Join(";", l.FLT, l.ACFT, l.DEP, l.DEST, l.STD, l.STA)).ToList(),
                ASMass.Create<Pound>(legs[0].CBDESTMINFUEL), ASMass.Create<Pound>(legs[0].CBDESTACTFUEL)) { NextLegDataFormat = NextLegDataFormat };
        }

        /// <summary>
        /// An unparseable time gives DateTime.MinValue, so that leg sorts first and never passes
        /// the later-than test.
        /// </summary>
        private static DateTime ParseTime(string value)
        {
            DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime time);
            return time;
        }
    }
}
