using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Utilities.ASDesignPatterns.TransactionControl;
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.Domain.ASFlight.Entity.FlightTaxi
{
    /// <summary>
    /// Taxi out and in of a flight: times in minutes and fuel, under the flight's transaction
    /// controller.
    /// </summary>
    public class ETaxiSpecification : IETaxiSpecification
    {
        public ITransactionController TransactionController { get; set; }
        public int TimeOut { get; set; }
        public int TimeIn { get; set; }
        public ASMass FuelOut { get; set; }
        public ASMass FuelIn { get; set; }
    }
}
