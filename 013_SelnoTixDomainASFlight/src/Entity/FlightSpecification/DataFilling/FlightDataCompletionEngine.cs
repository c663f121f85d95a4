using System.Collections.Generic;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.Entity.FlightSpecification.DataFilling
{
    /// <summary>
    /// Completes a flight with the user's data: one filler per kind of data; GetAndFillData runs
    /// the filler of the kind asked for (a kind without a filler leaves the flight as it is).
    /// </summary>
    public partial class FlightDataCompletionEngine
    {
        private readonly IUser m_User;
        private readonly Dictionary<FillerDataTypes, IFlightDataFiller> m_Fillers = new Dictionary<FillerDataTypes, IFlightDataFiller>();

        public FlightDataCompletionEngine(IUser user)
        {
            m_User = user;
        }

        public void GetAndFillData(FillerDataTypes dataType, IEFlightSpecification flightSpec, IFlightLog flightLog = null, IEFlightDataFillerHandler fillerHandler = null)
        {
            if (m_Fillers.TryGetValue(dataType, out IFlightDataFiller filler))
            {
                filler.FillData(flightSpec, flightLog);
            }
        }
    }
}
