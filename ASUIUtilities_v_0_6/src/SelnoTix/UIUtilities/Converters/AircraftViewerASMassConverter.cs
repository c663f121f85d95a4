/*
 * Turns an aircraft data weight into an ASMass with the same numeric value. A null weight gives
 * null, a weight whose unit is Kg is created in kilograms, and a weight with any other unit is
 * created in pounds.
 */
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.UIUtilities.AircraftViewer.Utilities;
using SelnoTix.UIUtilities.AircraftViewer;

namespace SelnoTix.UIUtilities.Converters
{
    public class AircraftViewerASMassConverter
    {
        public static ASMass ConvertToASMass(AircraftdataWeight weight)
        {
            if (weight == null)
            {
                return null;
            }

            if (weight.Unit != AircraftdataWeightUnit.Kg)
            {
                return ASMass.Create(weight.Value, new Pound());
            }

            return ASMass.Create(weight.Value, new Kilogram());
        }
    }
}
