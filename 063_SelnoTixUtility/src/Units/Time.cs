namespace SelnoTix.Utility.ASUnits.Time
{
    public interface ITimeUnit : IUnit { }

    /// <summary>Time units, base unit second.</summary>
    public abstract class TimeUnit : Unit, ITimeUnit
    {
        protected TimeUnit(string name, string abrevation, double seconds) : base(name, abrevation, seconds) { }
        public override IUnitType UnitType => ASUnits.UnitType.Of(typeof(ITimeUnit), typeof(Minute));
        public override IMeasurement CreateMeasurement(double value) => ASTime.Create(value, this);
    }

    public class Second : TimeUnit { public Second() : base("Second", "s", 1) { } }
    public class Minute : TimeUnit { public Minute() : base("Minute", "min", 60) { } }
    public class Hour : TimeUnit { public Hour() : base("Hour", "h", 3600) { } }

    public class ASTime : ASMeasurement<ASTime, ITimeUnit>
    {
        protected ASTime(double value, ITimeUnit unit) : base(value, unit) { }

        public System.TimeSpan TimeSpan => System.TimeSpan.FromSeconds(Normalized);

        public static ASTime Zero => Create<Minute>(0);
        public static ASTime Create(double value, ITimeUnit unit) => new ASTime(value, unit);
        public static ASTime Create<TU>(double value) where TU : ITimeUnit, new() => new ASTime(value, new TU());
    }
}
