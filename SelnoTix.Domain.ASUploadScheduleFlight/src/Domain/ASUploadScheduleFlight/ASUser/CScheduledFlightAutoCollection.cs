using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASUploadScheduleFlight.ASUser
{
    /// <summary>
    /// The scheduled flights a flight source delivers for one user.
    /// </summary>
    public class CScheduledFlightAutoCollection : IEnumerable<IEScheduledFlightAuto>
    {
        public List<IEScheduledFlightAuto> Items { get; private set; }

        public CScheduledFlightAutoCollection(IEnumerable<IEScheduledFlightAuto> items = null)
        {
            Items = items == null ? new List<IEScheduledFlightAuto>() : items.ToList();
        }

        /// <summary>
        /// The flights to be calculated now: new ones and those due for recalculation.
        /// </summary>
        public CScheduledFlightAutoCollection GetFlightsReadyForUpload()
        {
            return new CScheduledFlightAutoCollection(Items.Where(f => f.ReadyForCalculation || f.ReadyForRecalculation));
        }

        public IEnumerator<IEScheduledFlightAuto> GetEnumerator() { return Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
