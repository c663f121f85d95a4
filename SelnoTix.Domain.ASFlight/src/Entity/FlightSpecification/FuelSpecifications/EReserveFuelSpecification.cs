using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Time;

namespace SelnoTix.Domain.ASFlight.Entity.FlightSpecification
{
    /// <summary>
    /// Final and additional reserve fuel, each given as a mass or as a time; unset parts are null
    /// and are not written to the FLT file.
    /// </summary>
    public class EReserveFuelSpecification : IEReserveFuelSpecification
    {
        public ASMass FinalReserveMass { get; set; }
        public ASTime FinalReserveTime { get; set; }
        public ASMass AdditionalReserveMass { get; set; }
        public ASTime AdditionalReserveTime { get; set; }
    }
}
