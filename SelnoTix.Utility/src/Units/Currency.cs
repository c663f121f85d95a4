/*
 * Defines money as a measurement kind whose base unit is the US dollar, with each currency holding
 * a constant dollar factor.
 */
namespace SelnoTix.Utility.ASUnits.Currency
{
    public interface ICurrencyUnit : IUnit
    {
        /// <summary>Dollars per one of this currency.</summary>
        double BaseRatio { get; }
    }

    /// <summary>Currencies, base currency US dollar.</summary>
    public abstract class CurrencyUnitBase : UnitBase, ICurrencyUnit
    {
        protected CurrencyUnitBase(string name, string abrevation, double dollars) : base(name, abrevation, dollars) { }
        /// <summary>
        /// Example: the Euro factor of 1.1 means 100 EUR converts to 110 USD through the shared
        /// factor arithmetic.
        /// </summary>
        public double BaseRatio => Factor;
        /// <summary>
        /// All currencies share one cached kind, and its default unit, Dollar, applies when
        /// currency text is parsed without an abbreviation.
        /// </summary>
        public override IUnitType UnitType => UnitKind.Of(typeof(ICurrencyUnit), typeof(Dollar));
        public override IMeasurement CreateMeasurement(double value) => ASMoney.Create(this, value);
    }

    public class Dollar : CurrencyUnitBase { public Dollar() : base("Dollar", "USD", 1) { } }
    public class Euro : CurrencyUnitBase { public Euro() : base("Euro", "EUR", 1.1) { } }

    public class ASMoney : ASMeasurement<ASMoney, ICurrencyUnit>
    {
        protected ASMoney(double value, ICurrencyUnit unit) : base(value, unit) { }

        /// <summary>
        /// Here the unit comes first and the value second, the reverse of ASMass.Create.
        /// </summary>
        public static ASMoney Create(ICurrencyUnit unit, double value) => new ASMoney(value, unit);
        public static ASMoney Create<TU>(double value) where TU : ICurrencyUnit, new() => new ASMoney(value, new TU());

        /// <summary>The currency's abbreviation, e.g. EUR.</summary>
        public string CurrencyTextAbbreviation() => Unit.Abrevation;

        /// <summary>The amount in the currency with its abbreviation first, e.g. "EUR 120.5".</summary>
        public string ToTextAbbreviatedString(IUnit unit) => unit.Abrevation + " " + ToStringWithoutUnit(unit);
    }
}
