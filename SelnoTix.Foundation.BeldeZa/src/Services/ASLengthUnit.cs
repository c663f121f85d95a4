/*
 * Four length units, numbered by order: Feet is 0, NauticalMile 3.
 */
namespace SelnoTix.Foundation.BeldeZa.Services {
    public enum ASLengthUnit {
        Feet,
        Meter,
        Kilometer,
        NauticalMile
    }
}
