/*
 * Defines mass as a measurement kind stored as kilogram factors, with the pound as the default
 * unit and the unit of zero.
 */
namespace SelnoTix.Utility.ASUnits.ASMass
{
    public interface IMassUnit : IUnit { }

    /// <summary>Mass units, base unit kilogram.</summary>
    public abstract class MassUnitBase : UnitBase, IMassUnit
    {
        protected MassUnitBase(string name, string abrevation, double kilograms) : base(name, abrevation, kilograms) { }
        public override IUnitType UnitType => UnitKind.Of(typeof(IMassUnit), typeof(Pound));
        public override IMeasurement CreateMeasurement(double value) => ASMass.Create(value, this);
    }

    public class Kilogram : MassUnitBase { public Kilogram() : base("Kilogram", "kg", 1) { } }
    /// <summary>
    /// Example: 1000 lbs converts to 453.59237 kg, and the conversion back to pounds divides by the
    /// same factor.
    /// </summary>
    public class Pound : MassUnitBase { public Pound() : base("Pound", "lbs", 0.45359237) { } }
    public class Tonne : MassUnitBase { public Tonne() : base("Tonne", "t", 1000) { } }

    public class ASMass : ASMeasurement<ASMass, IMassUnit>
    {
        protected ASMass(double value, IMassUnit unit) : base(value, unit) { }

        public static ASMass Zero => Create();
        public static ASMass Create() => new ASMass(0, new Pound());
        /// <summary>
        /// Here the value comes before the unit, the reverse of ASLength.Create and
        /// ASPressure.Create.
        /// </summary>
        public static ASMass Create(double value, IMassUnit unit) => new ASMass(value, unit);
        public static ASMass Create<TU>(double value) where TU : IMassUnit, new() => new ASMass(value, new TU());
    }
}
