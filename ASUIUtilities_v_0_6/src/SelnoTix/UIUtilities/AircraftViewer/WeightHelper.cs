/*
 * Converts aircraft weights between the viewer's two-value weight unit (kilograms or pounds) and
 * the mass-unit types used for conversion. It also derives how large a weight fits in a given
 * number of digits. The digit limit is worked out in pounds and converted when kilograms are
 * selected. Any unit other than kilograms falls back to pounds throughout.
 */
using System;
using SelnoTix.UIUtilities.AircraftViewer.Utilities;
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.UIUtilities.AircraftViewer
{
    public class WeightHelper
    {

        /// <summary>
        /// Calculates the maximum allowed aircraft weight by number of characters.
        /// For instance a weight like 3214 takes up 4 characters.
        /// </summary>
        public static int GetMaxWeightByNumberOfChars(int numberOfChars, AircraftdataWeightUnit weightUnit)
        {
            int maxNumber = 0;
            // Builds the largest number with that many digits, e.g. 4 gives 9999; zero digits or
            // ten or more make TryParse fail, leaving 0.
            int.TryParse(new string('9', numberOfChars), out maxNumber);

            if (weightUnit == AircraftdataWeightUnit.Kg)
            {
                // The all-nines limit is read as pounds, so 9999 becomes about 4535 kilograms
                // after rounding.
                return (int)Math.Round(ASMass.Create(maxNumber, new Pound()).In(new Kilogram()), 0, MidpointRounding.AwayFromZero);
            }

            return maxNumber;
        }

        /// <summary>
        /// Calculates the maximum allowed aircraft weight by number of characters.
        /// For instance a weight like 3214 takes up 4 characters.
        /// </summary>
        public static int GetMaxWeightByNumberOfChars(int numberOfChars, IMassUnit weightUnit)
        {
            return GetMaxWeightByNumberOfChars(numberOfChars, GetAircraftWeightUnit(weightUnit));
        }

        public static double GetWeightInLbs(AircraftdataWeight weight)
        {
            if (weight.Unit == AircraftdataWeightUnit.Lbs)
            {
                return weight.Value;
            }

            // Every unit that is not pounds is treated as kilograms here.
            return Extensions.InPounds(ASMass.Create(weight.Value, new Kilogram()));
        }

        public static AircraftdataWeightUnit GetAircraftWeightUnit(IMassUnit weightUnit)
        {
            if (weightUnit is Kilogram)
            {
                return AircraftdataWeightUnit.Kg;
            }

            // Null and any unit other than Kilogram map to pounds.
            return AircraftdataWeightUnit.Lbs;
        }

        public static IMassUnit GetAircraftMassUnit(AircraftdataWeightUnit weightUnit)
        {
            if (weightUnit == AircraftdataWeightUnit.Kg)
            {
                return new Kilogram();
            }

            return new Pound();
        }

        public static  AircraftdataWeight ConvertWeight(ASMass weight, IMassUnit weightUnit)
        {
            if (weight is null)
            {
                return null;
            }

            if (weightUnit is Kilogram)
            {
                return new AircraftdataWeight(weight.In(weightUnit), AircraftdataWeightUnit.Kg);
            }

            // The value is converted into the given unit but tagged as pounds.
            return new AircraftdataWeight(weight.In(weightUnit), AircraftdataWeightUnit.Lbs);
        }
    }
}
