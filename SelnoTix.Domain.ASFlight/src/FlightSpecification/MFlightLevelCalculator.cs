using System;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASGeometry.Coordinates;

namespace SelnoTix.Domain.ASFlight.FlightSpecification
{
    /// <summary>
    /// The flight level a leg starts with before it is calculated: one flight level per nautical
    /// mile of great-circle distance, at most FL350 (FL250 to an alternate) and at least FL30, on the
    /// semicircular rule (odd thousands of feet eastbound, even westbound).
    /// </summary>
    public static class MFlightLevelCalculator
    {
        private const int MaxFlightlevel = 350;
        private const int MaxAlternateFlightlevel = 250;
        private const int MinFlightlevel = 30;

        public static int GetInitialFlightlevel(EFlightSpecification flightSpec, IAirport from, IAirport to, bool isAlternate)
        {
            var fromPosition = new ASSphereCoord2D(from.Position.Latitude, from.Position.Longitude);
            var distance = fromPosition.CalcDistanceTo(to.Position);
            var level = (int)Math.Min(distance, isAlternate ? MaxAlternateFlightlevel : MaxFlightlevel);
            var eastbound = Course(from.Position, to.Position) < 180;
            // Levels in thousands of feet: odd eastbound (FL30, 50, ... 350), even westbound (FL40, 60, ... 340).
            var thousands = Math.Max(MinFlightlevel, level) / 10;
            if ((thousands % 2 == 1) != eastbound)
            {
                thousands--;
            }
            return Math.Max(thousands, eastbound ? 3 : 4) * 10;
        }

        /// <summary>
        /// The flight level to calculate a leg with: the level asked for, or without one (0 or less)
        /// the initial level of the leg; a leg that does not end at the destination counts as one to
        /// an alternate.
        /// </summary>
        public static int CalculateFlightLevel(EFlightSpecification flightSpec, IAirport from, IAirport to, int flightLevel)
        {
            if (flightLevel > 0 || from?.Position == null || to?.Position == null)
            {
                return flightLevel;
            }
            return GetInitialFlightlevel(flightSpec, from, to, !ReferenceEquals(to, flightSpec?.DestinationAirport));
        }

        /// <summary>
        /// The level nearest to the one asked for that keeps the semicircular rule between the two airports
        /// (odd thousands of feet eastbound, even westbound): a level off the rule goes one thousand feet down
        /// when the change was downwards, else up. Without both positions the level stays as asked.
        /// </summary>
        public static int GetLegalFlightLevelInAccordanceWithEvenOdd(int flightLevel, SelnoTix.Domain.ASInterfaces.EntityInterfaces.IEAircraft aircraft, IAirport from, IAirport to, bool isDecreasing)
        {
            if (flightLevel <= 0 || from?.Position == null || to?.Position == null)
            {
                return flightLevel;
            }
            var eastbound = Course(from.Position, to.Position) < 180;
            var thousands = (int)Math.Round(flightLevel / 10.0);
            if ((thousands % 2 == 1) != eastbound)
            {
                thousands += isDecreasing ? -1 : 1;
            }
            return Math.Max(thousands, eastbound ? 1 : 2) * 10;
        }

        /// <summary>Initial great-circle course in degrees (0-360).</summary>
        private static double Course(ISphericalCoordinate from, ISphericalCoordinate to)
        {
            double lat1 = from.Latitude * Math.PI / 180, lat2 = to.Latitude * Math.PI / 180, dLon = (to.Longitude - from.Longitude) * Math.PI / 180;
            var course = Math.Atan2(Math.Sin(dLon) * Math.Cos(lat2), Math.Cos(lat1) * Math.Sin(lat2) - Math.Sin(lat1) * Math.Cos(lat2) * Math.Cos(dLon));
            return (course * 180 / Math.PI + 360) % 360;
        }
    }
}
