/*
 * Shortcuts that convert mass, time and length into plain unrounded doubles of fixed units through
 * the generic In<TU>.
 */
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Utility.ASUnits.Time;

namespace SelnoTix.Utility.ASUnits
{
    public static class Extensions
    {
        public static double InPounds(this ASMass.ASMass mass) => mass.In<Pound>();
        public static double InMinutes(this ASTime time) => time.In<Minute>();
        public static double InNauticalMiles(this ASLength length) => length.In<NauticalMile>();
        public static double InFeet(this ASLength length) => length.In<Feet>();
    }
}
