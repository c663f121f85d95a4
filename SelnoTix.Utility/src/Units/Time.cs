/*
 * Defines time as a measurement kind based on seconds, with the minute as the default unit and the
 * unit of zero, and converts values to TimeSpan.
 */
namespace SelnoTix.Utility.ASUnits.Time
{
    public interface ITimeUnit : IUnit { }

    /// <summary>Time units, base unit second.</summary>
    public abstract class TimeUnitBase : UnitBase, ITimeUnit
    {
        protected TimeUnitBase(string name, string abrevation, double seconds) : base(name, abrevation, seconds) { }
        public override IUnitType UnitType => UnitKind.Of(typeof(ITimeUnit), typeof(Minute));
        public override IMeasurement CreateMeasurement(double value) => ASTime.Create(value, this);
    }

    public class Second : TimeUnitBase { public Second() : base("Second", "s", 1) { } }
    public class Minute : TimeUnitBase { public Minute() : base("Minute", "min", 60) { } }
    public class Hour : TimeUnitBase { public Hour() : base("Hour", "h", 3600) { } }

    public class ASTime : ASMeasurement<ASTime, ITimeUnit>
    {
        protected ASTime(double value, ITimeUnit unit) : base(value, unit) { }

        /// <summary>
        /// Converts through seconds, so 90 min gives 01:30:00. AsTimeSpan returns the same value.
        /// </summary>
        public System.TimeSpan TimeSpan => System.TimeSpan.FromSeconds(Normalized);
        public System.TimeSpan AsTimeSpan() => TimeSpan;

        /// <summary>
        /// Builds a new zero in minutes each time it is read.
        /// </summary>
        public static ASTime Zero => Create<Minute>(0);
        public static ASTime Create(double value, ITimeUnit unit) => new ASTime(value, unit);
        public static ASTime Create<TU>(double value) where TU : ITimeUnit, new() => new ASTime(value, new TU());
    }
}
