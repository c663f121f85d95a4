using System.Threading.Tasks;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASFlight.FlightSpecification;

namespace SelnoTix.Controller.FlightDataController
{
    /// <summary>
    /// A flight data controller whose data are loaded on a worker thread when asyncInit is set,
    /// so that a view can open before they are ready.
    /// </summary>
    public class CThreadedFlightDataController : CFlightDataController
    {
        private readonly Task<bool> m_Initialization;

        public CThreadedFlightDataController(IUser user, string ppsProgramVersion, bool asyncInit, bool storeAndReloadLocalVersion)
            : this(new EFlightSpecification(user, System.Guid.Empty) { ApplicationVersion = ppsProgramVersion }, asyncInit, storeAndReloadLocalVersion)
        {
        }

        public CThreadedFlightDataController(EFlightSpecification flightSpec, bool asyncInit, bool storeAndReloadLocalVersion)
            : base(flightSpec, false)
        {
            StoreAndReloadLocalVersion = storeAndReloadLocalVersion;
            m_Initialization = asyncInit ? Task.Run(() => initialiseData()) : Task.FromResult(initialiseData());
        }

        /// <summary>Whether the flight is kept as a local version to reload from.</summary>
        public bool StoreAndReloadLocalVersion { get; }

        /// <summary>Waits for the data to be loaded and tells whether that succeeded.</summary>
        public bool WaitForInitialization() => m_Initialization.Result;
    }
}
