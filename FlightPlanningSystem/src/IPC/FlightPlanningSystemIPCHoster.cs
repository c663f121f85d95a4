/*
 * Hosts one WCF service instance on a named pipe and turns incoming calls into events raised on
 * the UI thread.
 */
using System.ServiceModel;
using GalaSoft.MvvmLight.Threading;
using SelnoTix.FlightPlanningSystem.IPC;
using SelnoTix.Foundation.BeldeZa.TELREREXServiceReference;

namespace FlightPlanningSystem.IPC
{
    public delegate void EditFlightRequestHandler(FPLListItem item, string newRoute, string acft);

    public delegate void OpenDraftFlightRequestHandler(string filePath);

    /// <summary>
    /// Takes the requests of PPS8IPCClient on the named pipe and raises them on the UI thread.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class FlightPlanningSystemIPCHoster : IFlightPlanningSystemIPC
    {
        private static readonly FlightPlanningSystemIPCHoster s_Instance = new FlightPlanningSystemIPCHoster();

        private ServiceHost m_Host;

        public static FlightPlanningSystemIPCHoster Instance => s_Instance;

        public event EditFlightRequestHandler EditFlightRequestRecieved;

        public event OpenDraftFlightRequestHandler OpenDraftFlightRequestRecieved;

        public void Open()
        {
            // Repeat calls do nothing once a host is open. m_Host is set only after Open succeeds,
            // so a failed open leaves it null and a later call tries again.
            if (m_Host != null)
            {
                return;
            }

            // ServiceHost(this) serves this one object for all calls, which WCF accepts only with
            // InstanceContextMode.Single; ConcurrencyMode.Multiple lets calls arrive in parallel.
            var host = new ServiceHost(this);
            host.AddServiceEndpoint(typeof(IFlightPlanningSystemIPC), new NetNamedPipeBinding(), PPS8IPCClient.EndpointAddress);
            host.Open();
            m_Host = host;
        }

        void IFlightPlanningSystemIPC.OpenDraftFlightFromFile(string filePath)
        {
            // CheckBeginInvokeOnUI runs at once when already on the UI thread and otherwise queues
            // the call without waiting; with no subscriber, nothing is raised.
            DispatcherHelper.CheckBeginInvokeOnUI(() => OpenDraftFlightRequestRecieved?.Invoke(filePath));
        }

        void IFlightPlanningSystemIPC.EditFlight(FPLListItem item, string newRoute, string acft)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() => EditFlightRequestRecieved?.Invoke(item, newRoute, acft));
        }
    }
}
