using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.Entity.FlightLoad
{
    /// <summary>
    /// How the load of a flight is given; the value is the FLT file's LOADTYPE. PAYLOAD and ZFM
    /// are the same values under the names the FLT reader uses.
    /// </summary>
    public enum ELoadTypes
    {
        Cargo = 1,
        Payload = 2,
        ZeroFuelWeight = 3,
        PAYLOAD = Payload,
        ZFM = ZeroFuelWeight
    }

    /// <summary>Passengers and cargo given one by one (the detailed load).</summary>
    public class ECargoType : IELoadType
    {
        public int TypeId => (int)ELoadTypes.Cargo;
        public string Name => "Cargo";
    }

    /// <summary>The load given as one payload mass.</summary>
    public class EPayloadType : IELoadType
    {
        public int TypeId => (int)ELoadTypes.Payload;
        public string Name => "Payload";
    }

    /// <summary>The load given through the zero-fuel mass, crew included.</summary>
    public class EZeroFuelMassType : IELoadType
    {
        public int TypeId => (int)ELoadTypes.ZeroFuelWeight;
        public string Name => "Zero Fuel Mass";
    }
}
