using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Currency;

namespace SelnoTix.Domain.ASFlight.Entity.FlightOptFlightlevel
{
    /// <summary>Which flight levels of the optimization a search takes.</summary>
    public enum OptFLSelection
    {
        All_available
    }

    /// <summary>Which cruise of the optimization a search takes.</summary>
    public enum OptFLCruise
    {
        Any
    }

    /// <summary>
    /// One flight level of the engine's flight level optimization: the trip time (minutes), fuel
    /// and cost (US dollars as the engine gives it; the view shows it in CostCurrencyUnit as CostValue,
    /// the fuel in WeightUnit) at that level, and whether the level may be flown.
    /// </summary>
    public class OptFlightlevel
    {
        public OptFlightlevel(int flightLevel)
        {
            FlightLevel = flightLevel;
        }

        public int FlightLevel { get; }
        public double Time { get; set; }
        public double Fuel { get; set; }
        public ASMoney Cost { get; set; }
        public ICurrencyUnit CostCurrencyUnit { get; set; }
        public double CostValue { get; set; }
        public IMassUnit WeightUnit { get; set; }
        public bool IsValid { get; set; }

        public override string ToString() => "FL" + FlightLevel.ToString("000", CultureInfo.InvariantCulture);
    }

    /// <summary>The optimized flight levels of one leg, by level.</summary>
    public class EFlightLevelOptimizationSet
    {
        public Dictionary<int, OptFlightlevel> AllItems { get; } = new Dictionary<int, OptFlightlevel>();

        /// <summary>The valid level of lowest cost, null when none is valid.</summary>
        public OptFlightlevel GetValidLowestCostEntry() => GetValidLowestCostEntry(int.MinValue, int.MaxValue);

        /// <summary>The valid level of lowest cost between the two levels (both included).</summary>
        public OptFlightlevel GetValidLowestCostEntry(int minimumFlightLevel, int maximumFlightLevel) =>
            AllItems.Values.Where(l => l.IsValid && l.FlightLevel >= minimumFlightLevel && l.FlightLevel <= maximumFlightLevel)
                .OrderBy(l => l.Cost.BaseValue).ThenBy(l => l.FlightLevel).FirstOrDefault();

        public OptFlightlevel GetValidLowestCostEntry(OptFLSelection selection, OptFLCruise cruise) => GetValidLowestCostEntry();

        /// <summary>The level when the optimization holds it as valid, else null.</summary>
        public OptFlightlevel GetSpecificFlightLevelIfValid(int flightLevel) =>
            AllItems.TryGetValue(flightLevel, out OptFlightlevel level) && level.IsValid ? level : null;
    }

    /// <summary>
    /// The flight level optimization of a calculation, from the main log's OPTFL block: one line
    /// "flight level;time;fuel;cost;valid (1 or 0)" per level.
    /// </summary>
    public class EFlightLevelOptimizationData
    {
        public EFlightLevelOptimizationSet MainData { get; } = new EFlightLevelOptimizationSet();

        public static EFlightLevelOptimizationData Parse(string block)
        {
            if (string.IsNullOrEmpty(block))
                return null;
            EFlightLevelOptimizationData data = new EFlightLevelOptimizationData();
            foreach (string line in block.Split('\n'))
            {
                string[] f = line.Trim().Split(';');
                if (f.Length < 5 || !int.TryParse(f[0], out int level))
                    continue;
                data.MainData.AllItems[level] = new OptFlightlevel(level)
                {
                    Time = double.Parse(f[1], CultureInfo.InvariantCulture),
                    Fuel = double.Parse(f[2], CultureInfo.InvariantCulture),
                    Cost = ASMoney.Create<Dollar>(double.Parse(f[3], CultureInfo.InvariantCulture)),
                    IsValid = f[4].Trim() == "1"
                };
            }
            return data;
        }
    }
}
