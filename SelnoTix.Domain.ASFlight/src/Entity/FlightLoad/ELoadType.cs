using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.Entity.FlightLoad
{
    /// <summary>
    /// Passengers and cargo given one by one (the detailed load). TypeId is the FLT file's
    /// LOADTYPE: 1 cargo, 2 payload, 3 zero-fuel mass.
    /// </summary>
    public class ECargoType : IELoadType
    {
        public int TypeId => 1;
        public string Name => "Cargo";
    }

    /// <summary>The load given as one payload mass.</summary>
    public class EPayloadType : IELoadType
    {
        public int TypeId => 2;
        public string Name => "Payload";
    }

    /// <summary>The load given through the zero-fuel mass, crew included.</summary>
    public class EZeroFuelMassType : IELoadType
    {
        public int TypeId => 3;
        public string Name => "Zero Fuel Mass";
    }
}
