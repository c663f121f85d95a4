using SelnoTix.Domain.ASFlight.Entity.Mel;

namespace SelnoTix.Domain.ASFlight.FlightSpecification
{
    public partial class EFlightSpecification
    {
        /// <summary>The flight's open MEL/CDL items and their restrictions; null when none were checked.</summary>
        public EMelSpecification MelSpecification { get; set; }
    }
}
