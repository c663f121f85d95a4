using System;
using System.Globalization;

namespace SelnoTix.Domain.ASFlight
{
    /// <summary>
    /// One result line of a route comparison: "index;fuel;time in minutes;aircraft cost;fuel
    /// cost;overflight cost". The index is the 1-based position of the route in the compare file.
    /// </summary>
    public class ERouteCalculationResult
    {
        public ERouteCalculationResult(string routeResultString)
        {
            string[] f = routeResultString.Split(';');
            if (f.Length < 6)
                throw new PPSFlightCalculatorAdapterException(string.Format("Route comparison result '{0}' has {1} fields, 6 expected", routeResultString, f.Length));
            Index = int.Parse(f[0], CultureInfo.InvariantCulture);
            Fuel = Number(f[1]);
            Time = Number(f[2]);
            AircraftCost = Number(f[3]);
            FuelCost = Number(f[4]);
            OverflightCost = Number(f[5]);
        }

        public int Index { get; }
        public double Fuel { get; }
        public double Time { get; }
        public double AircraftCost { get; }
        public double FuelCost { get; }
        public double OverflightCost { get; }

        private static double Number(string value) =>
            string.IsNullOrWhiteSpace(value) ? 0 : double.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture);
    }
}
