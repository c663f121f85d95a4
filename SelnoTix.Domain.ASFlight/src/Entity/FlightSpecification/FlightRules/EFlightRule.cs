using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.Entity.FlightSpecification.FlightRules
{
    /// <summary>
    /// ICAO flight rules (item 8 of the flight plan): ShortName is the letter I, V, Y or Z;
    /// Speed and Flightlevel are the cruise values flown under them.
    /// </summary>
    public abstract partial class EFlightRule : IEFlightRules
    {
        protected EFlightRule(FlightRulesType type)
        {
            m_type = type;
        }

        private readonly FlightRulesType m_type;
        public string ShortName => "IVYZ".Substring((int)m_type, 1); // the letter: the enum's long aliases share its values
        public int Speed { get; set; }
        public int Flightlevel { get; set; }
        public override string ToString() => ShortName;
    }

    /// <summary>IFR for the whole flight.</summary>
    public class EInstrumentalFlightRules : EFlightRule
    {
        public EInstrumentalFlightRules() : base(FlightRulesType.I) { }
    }

    /// <summary>VFR for the whole flight.</summary>
    public class EVisualFlightRules : EFlightRule
    {
        public EVisualFlightRules() : base(FlightRulesType.V) { }
    }

    /// <summary>IFR first, then VFR (Y).</summary>
    public class IFRThenVFRFlightRule : EFlightRule
    {
        public IFRThenVFRFlightRule() : base(FlightRulesType.Y) { }
    }

    /// <summary>VFR first, then IFR (Z).</summary>
    public class VFRThenIFRFlightRule : EFlightRule
    {
        public VFRThenIFRFlightRule() : base(FlightRulesType.Z) { }
    }
}
