/*
 * Core of the unit system. A unit converts values to and from the base unit of its kind by one
 * factor. A measurement stores a number together with the unit it was given in, and arithmetic,
 * comparison and parsing convert through the base unit on demand. Each kind derives its units from
 * UnitBase and its measurement from ASMeasurement, and it reaches its full set of units through
 * UnitKind by reflection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace SelnoTix.Utility.ASUnits
{
    /// <summary>A unit of one kind (mass, length, ...): converts its values to and from the kind's base unit.</summary>
    public interface IUnit
    {
        string Name { get; }
        string Abrevation { get; }
        IUnitType UnitType { get; }
        double ToBase(double value);
        double FromBase(double value);
        IMeasurement CreateMeasurement(double value);
    }

    /// <summary>The kind of a unit: all units of that kind and the one shown by default.</summary>
    public interface IUnitType
    {
        IEnumerable<IUnit> GetUnits();
        IUnit GetDefaultUnit();
    }

    public interface IMeasurement
    {
        double BaseValue { get; }
        IUnit Unit { get; }
        double In(IUnit unit, int decimals = -1);
        string ToString(IUnit unit, int decimals);
    }

    /// <summary>The units of the kind whose units implement <c>Kind</c>.</summary>
    public class UnitKind : IUnitType
    {
        /// <summary>
        /// Caches one UnitKind per kind interface and is filled lazily under a lock on the
        /// dictionary itself.
        /// </summary>
        private static readonly Dictionary<Type, UnitKind> types = new Dictionary<Type, UnitKind>();
        private readonly Type kind;
        private readonly Type defaultUnit;

        private UnitKind(Type kind, Type defaultUnit) { this.kind = kind; this.defaultUnit = defaultUnit; }

        public static UnitKind Of(Type kind, Type defaultUnit)
        {
            lock (types)
            {
                // Only the first call for a kind sets the default unit. Later calls that pass
                // another default get the cached instance unchanged.
                if (!types.TryGetValue(kind, out var t))
                    types[kind] = t = new UnitKind(kind, defaultUnit);
                return t;
            }
        }

        /// <summary>
        /// Scans only the assembly that defines the kind interface and creates one instance of
        /// every concrete class that implements it and has a public parameterless constructor. The
        /// scan runs again on every call.
        /// </summary>
        public IEnumerable<IUnit> GetUnits() =>
            kind.Assembly.GetTypes().Where(t => !t.IsAbstract && kind.IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
                .Select(t => (IUnit)Activator.CreateInstance(t)).ToList();

        public IUnit GetDefaultUnit() => (IUnit)Activator.CreateInstance(defaultUnit);
    }

    /// <summary>A unit that is <c>Factor</c> base units.</summary>
    public abstract class UnitBase : IUnit
    {
        protected UnitBase(string name, string abrevation, double factor)
        {
            Name = name; Abrevation = abrevation; Factor = factor;
        }

        public string Name { get; }
        public string Abrevation { get; }
        public double Factor { get; }
        public abstract IUnitType UnitType { get; }
        /// <summary>
        /// Example: for Feet, with factor 0.3048, ToBase(2) is 0.6096 m and FromBase(0.6096) is 2.
        /// </summary>
        public double ToBase(double value) => value * Factor;
        public double FromBase(double value) => value / Factor;
        public abstract IMeasurement CreateMeasurement(double value);

        /// <summary>
        /// Units are equal when their runtime types match, so any two Dollar instances are equal.
        /// </summary>
        public override bool Equals(object obj) => obj != null && obj.GetType() == GetType();
        public override int GetHashCode() => GetType().GetHashCode();
        public override string ToString() => Abrevation;
    }

    /// <summary>A value in a unit of the kind TUnit.</summary>
    public class Measurement<TUnit> : IMeasurement, IComparable where TUnit : IUnit
    {
        protected Measurement(double value, TUnit unit)
        {
            BaseValue = value;
            Unit = unit;
        }

        /// <summary>The value in its own unit.</summary>
        public double BaseValue { get; protected set; }
        public TUnit Unit { get; protected set; }
        IUnit IMeasurement.Unit => Unit;

        /// <summary>The value in the kind's base unit.</summary>
        protected double Normalized => Unit == null ? BaseValue : Unit.ToBase(BaseValue);

        /// <summary>The value converted to <paramref name="unit"/>, rounded to <paramref name="decimals"/> unless negative.</summary>
        public double In(IUnit unit, int decimals = -1)
        {
            // With no target unit, or no own unit as in ASGenericMeasurement, the stored number
            // comes back as it is. Otherwise the value goes to the base unit and then out to the
            // target, so 2 NM in Meter is 3704.
            double v = unit == null || Unit == null ? BaseValue : unit.FromBase(Normalized);
            // Math.Round rounds halves to even by default, so 2.5 rounded to 0 decimals gives 2.
            return decimals < 0 ? v : Math.Round(v, decimals);
        }

        public double In<TU>(int decimals = -1) where TU : TUnit, new() => In(new TU(), decimals);

        /// <summary>
        /// A null unit gives the bare number with no suffix. The number always uses the invariant
        /// culture, so a point separates the decimals.
        /// </summary>
        public string ToString(IUnit unit, int decimals = -1) =>
            In(unit, decimals).ToString(CultureInfo.InvariantCulture) + (unit == null ? "" : " " + unit.Abrevation);

        /// <summary>The value in the unit, rounded to two decimals, without the unit's name.</summary>
        public string ToStringWithoutUnit(IUnit unit) => In(unit, 2).ToString(CultureInfo.InvariantCulture);

        public override string ToString() => ToString(Unit, -1);

        public int CompareTo(object obj) => obj is IMeasurement m ? Normalized.CompareTo(m.In(Unit)) : 1;

        public static bool TryParse(string text, out Measurement<TUnit> measurement) => TryParse(text, out measurement, false, default);

        /// <summary>Parses "number [abbreviation]"; without an abbreviation the value is in <paramref name="defaultUnit"/>
        /// (the kind's default unit when null). A negative number parses only when <paramref name="allowNegative"/>.</summary>
        public static bool TryParse(string text, out Measurement<TUnit> measurement, bool allowNegative, TUnit defaultUnit)
        {
            measurement = null;
            IMeasurement m;
            // `default` is null when TUnit is an interface, so the default unit of the kind
            // applies. The sign test uses the number as it was parsed, in its own unit.
            if (!Measurement.TryParse(text, typeof(TUnit), out m, defaultUnit) || !allowNegative && m.BaseValue < 0)
                return false;
            // The cast succeeds only when the measurement class of the unit derives from
            // Measurement of exactly TUnit. TUnit must therefore be the kind interface, such as
            // ILengthUnit; a concrete unit class gives false.
            measurement = m as Measurement<TUnit>;
            return measurement != null;
        }
    }

    public static class Measurement
    {
        /// <summary>
        /// Matches a signed decimal with an optional exponent, then an optional word without spaces
        /// that is taken as the unit, with whitespace allowed around both. Examples: "12.5 NM",
        /// "-300ft", ".5".
        /// </summary>
        private static readonly Regex pattern = new Regex(@"^\s*([-+]?[0-9]*\.?[0-9]+(?:[eE][-+]?[0-9]+)?)\s*(\S*)\s*$");

        /// <summary>Parses "number [abbreviation]" into a measurement of the kind of <paramref name="unitType"/>
        /// (a unit class or a unit kind interface).</summary>
        public static bool TryParse(string text, Type unitType, out IMeasurement measurement) => TryParse(text, unitType, out measurement, null);

        internal static bool TryParse(string text, Type unitType, out IMeasurement measurement, IUnit defaultUnit)
        {
            measurement = null;
            // Commas become points first, so "1,5 NM" parses as 1.5. A null text is treated as
            // empty and fails the match.
            var match = pattern.Match((text ?? "").Replace(',', '.'));
            if (!match.Success || unitType == null)
                return false;
            double value = double.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
            IUnit unit = defaultUnit;
            bool kindOnly = unit == null && unitType.IsAbstract;
            if (unit == null)
            {
                // For a kind interface, the first concrete unit found serves only to reach the
                // kind's UnitType. For a concrete unit type, that type itself is created.
                var sample = kindOnly ? unitType.Assembly.GetTypes().FirstOrDefault(t => !t.IsAbstract && unitType.IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null) : unitType;
                if (sample == null)
                    return false;
                unit = (IUnit)Activator.CreateInstance(sample);
            }
            string abrevation = match.Groups[2].Value;
            if (abrevation.Length > 0)
            {
                // The word is matched against both abbreviation and full name, ignoring case, so
                // "nm" and "nauticalmile" both find NauticalMile. An unknown word fails the parse
                // instead of falling back to a default.
                unit = unit.UnitType.GetUnits().FirstOrDefault(u => string.Equals(u.Abrevation, abrevation, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(u.Name, abrevation, StringComparison.OrdinalIgnoreCase));
                if (unit == null)
                    return false;
            }
            else if (kindOnly)
                unit = unit.UnitType.GetDefaultUnit();
            // The unit chooses the measurement class, so Feet yields an ASLength that holds the
            // number in feet.
            measurement = unit.CreateMeasurement(value);
            return true;
        }
    }

    /// <summary>The operators and factories shared by the measurement kinds.</summary>
    public abstract class ASMeasurement<TSelf, TUnit> : Measurement<TUnit>
        where TSelf : ASMeasurement<TSelf, TUnit> where TUnit : IUnit
    {
        protected ASMeasurement(double value, TUnit unit) : base(value, unit) { }

        /// <summary>
        /// The constructors of the measurement classes are protected, so reflection with non-public
        /// binding builds a TSelf from a value and a unit.
        /// </summary>
        protected static TSelf Make(double value, TUnit unit) =>
            (TSelf)Activator.CreateInstance(typeof(TSelf), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, new object[] { value, unit }, null);

        /// <summary>
        /// Sums and differences keep the left operand's unit and convert the right one into it, and
        /// a null right operand counts as zero. Example: 1 NM + 1852 m is 2 NM.
        /// </summary>
        public static TSelf operator +(ASMeasurement<TSelf, TUnit> a, ASMeasurement<TSelf, TUnit> b) => Make(a.BaseValue + (b == null ? 0 : b.In(a.Unit)), a.Unit);
        public static TSelf operator -(ASMeasurement<TSelf, TUnit> a, ASMeasurement<TSelf, TUnit> b) => Make(a.BaseValue - (b == null ? 0 : b.In(a.Unit)), a.Unit);
        public static TSelf operator -(ASMeasurement<TSelf, TUnit> a) => Make(-a.BaseValue, a.Unit);
        public static TSelf operator *(ASMeasurement<TSelf, TUnit> a, double f) => Make(a.BaseValue * f, a.Unit);
        public static TSelf operator *(double f, ASMeasurement<TSelf, TUnit> a) => Make(a.BaseValue * f, a.Unit);
        public static TSelf operator /(ASMeasurement<TSelf, TUnit> a, double f) => Make(a.BaseValue / f, a.Unit);
        /// <summary>
        /// Dividing two measurements gives a plain ratio of base values, so 1 km / 500 m is 2.
        /// </summary>
        public static double operator /(ASMeasurement<TSelf, TUnit> a, ASMeasurement<TSelf, TUnit> b) => a.Normalized / b.Normalized;
        public static bool operator <(ASMeasurement<TSelf, TUnit> a, ASMeasurement<TSelf, TUnit> b) => a.Normalized < b.Normalized;
        public static bool operator >(ASMeasurement<TSelf, TUnit> a, ASMeasurement<TSelf, TUnit> b) => a.Normalized > b.Normalized;
        public static bool operator <=(ASMeasurement<TSelf, TUnit> a, ASMeasurement<TSelf, TUnit> b) => a.Normalized <= b.Normalized;
        public static bool operator >=(ASMeasurement<TSelf, TUnit> a, ASMeasurement<TSelf, TUnit> b) => a.Normalized >= b.Normalized;

        /// <summary>
        /// Compares base values within 1e-9, so 1 km equals 1000 m. Two nulls are equal, and a null
        /// never equals a value.
        /// </summary>
        public static bool operator ==(ASMeasurement<TSelf, TUnit> a, ASMeasurement<TSelf, TUnit> b) =>
            ReferenceEquals(a, b) || !(a is null) && !(b is null) && Math.Abs(a.Normalized - b.Normalized) < 1e-9;
        public static bool operator !=(ASMeasurement<TSelf, TUnit> a, ASMeasurement<TSelf, TUnit> b) => !(a == b);

        public bool IsZero() => BaseValue == 0;

        /// <summary>True when this is larger than <paramref name="other"/>, both rounded to <paramref name="decimals"/> in this unit unless negative.</summary>
        public bool BiggerThan(ASMeasurement<TSelf, TUnit> other, int decimals = -1) => In(Unit, decimals) > other.In(Unit, decimals);

        public override bool Equals(object obj) => obj is TSelf other && this == other;
        public override int GetHashCode() => Normalized.GetHashCode();
    }

    /// <summary>A value with no unit (a station or arm).</summary>
    public class ASGenericMeasurement : Measurement<IUnit>
    {
        /// <summary>
        /// Holds a null unit, so In and ToString give the raw number with no suffix.
        /// </summary>
        private ASGenericMeasurement(double value) : base(value, default) { }

        public static Measurement<IUnit> CreateWithNoUnit(double value) => new ASGenericMeasurement(value);
    }
}
