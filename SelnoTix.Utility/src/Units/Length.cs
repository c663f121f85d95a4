/*
 * Defines length as a measurement kind stored as metre factors, with the nautical mile as the
 * default unit and the unit of zero.
 */
namespace SelnoTix.Utility.ASUnits.Length
{
    public interface ILengthUnit : IUnit { }

    /// <summary>Length units, base unit metre.</summary>
    public abstract class LengthUnitBase : UnitBase, ILengthUnit
    {
        protected LengthUnitBase(string name, string abrevation, double meters) : base(name, abrevation, meters) { }
        /// <summary>
        /// Conversion goes through metres, but the default unit is NauticalMile. Example: 10000 ft
        /// is 3048 m, which In&lt;NauticalMile&gt; gives as about 1.6458.
        /// </summary>
        public override IUnitType UnitType => UnitKind.Of(typeof(ILengthUnit), typeof(NauticalMile));
        public override IMeasurement CreateMeasurement(double value) => ASLength.Create(this, value);
    }

    public class Meter : LengthUnitBase { public Meter() : base("Meter", "m", 1) { } }
    public class Kilometer : LengthUnitBase { public Kilometer() : base("Kilometer", "km", 1000) { } }
    public class Feet : LengthUnitBase { public Feet() : base("Feet", "ft", 0.3048) { } }
    public class NauticalMile : LengthUnitBase { public NauticalMile() : base("NauticalMile", "NM", 1852) { } }

    public class ASLength : ASMeasurement<ASLength, ILengthUnit>
    {
        protected ASLength(double value, ILengthUnit unit) : base(value, unit) { }

        /// <summary>
        /// Builds a new zero in nautical miles each time it is read.
        /// </summary>
        public static ASLength Zero => Create<NauticalMile>(0);
        public static ASLength Create(ILengthUnit unit, double value) => new ASLength(value, unit);
        public static ASLength Create<TU>(double value) where TU : ILengthUnit, new() => new ASLength(value, new TU());
    }
}
