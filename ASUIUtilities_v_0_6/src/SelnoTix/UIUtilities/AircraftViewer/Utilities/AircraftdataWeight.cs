/*
 * A numeric weight paired with a fixed unit; the value can change in place but the unit cannot.
 */
using System.Globalization;

namespace SelnoTix.UIUtilities.AircraftViewer.Utilities
{
    public class AircraftdataWeight
    {
        public double Value { get; set; }
        public AircraftdataWeightUnit Unit { get; }

        public AircraftdataWeight(double value, AircraftdataWeightUnit unit)
        {
            Value = value;
            Unit = unit;
        }

        public override string ToString()
        {
            // The invariant culture always uses a dot, so 1234.5 prints as "1234.5" followed by
            // the unit.
            return $"{Value.ToString(CultureInfo.InvariantCulture)} {Unit}";
        }
    }
}
