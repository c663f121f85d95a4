/*
 * Defines pressure as a measurement kind based on hectopascals. Flight levels are plain integer
 * hundreds of feet kept apart from the unit system.
 */
namespace SelnoTix.Utility.ASUnits.Pressure
{
    public interface IPressureUnit : IUnit { }

    /// <summary>Pressure units, base unit hectopascal.</summary>
    public abstract class PressureUnitBase : UnitBase, IPressureUnit
    {
        protected PressureUnitBase(string name, string abrevation, double hectoPascals) : base(name, abrevation, hectoPascals) { }
        public override IUnitType UnitType => UnitKind.Of(typeof(IPressureUnit), typeof(HectoPascal));
        public override IMeasurement CreateMeasurement(double value) => ASPressure.Create(this, value);
    }

    public class HectoPascal : PressureUnitBase { public HectoPascal() : base("HectoPascal", "hPa", 1) { } }
    /// <summary>
    /// The factor is hectopascals per inch of mercury, so 29.92 inHg is about 1013.21 hPa.
    /// </summary>
    public class InchMercury : PressureUnitBase { public InchMercury() : base("InchMercury", "inHg", 33.8638866667) { } }

    public class ASPressure : ASMeasurement<ASPressure, IPressureUnit>
    {
        protected ASPressure(double value, IPressureUnit unit) : base(value, unit) { }

        /// <summary>ISA sea level pressure, 1013.25 hPa.</summary>
        public static ASPressure StandardPressure => Create(new HectoPascal(), 1013.25);
        public static ASPressure Create(IPressureUnit unit, double value) => new ASPressure(value, unit);
    }

    /// <summary>A pressure altitude in hundreds of feet.</summary>
    public class ASFlightLevel : System.IComparable
    {
        protected ASFlightLevel(int level) { Level = level; }

        public int Level { get; }

        /// <summary>
        /// Pads the level to three digits, so level 50 shows as FL050 and 350 as FL350.
        /// </summary>
        public override string ToString() => "FL" + Level.ToString("000");

        /// <summary>
        /// Anything that is not a flight level, null included, sorts before this one.
        /// </summary>
        public int CompareTo(object obj) => obj is ASFlightLevel other ? Level.CompareTo(other.Level) : 1;
    }

    public class ASFeetFlightLevel : ASFlightLevel
    {
        /// <summary>
        /// The only public way to create a flight level, because the base constructor is protected.
        /// </summary>
        public ASFeetFlightLevel(int level) : base(level) { }
    }
}
