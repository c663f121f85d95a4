using System.ServiceModel;
using SelnoTix.Foundation.BeldeZa.TELREREXServiceReference;

namespace SelnoTix.FlightPlanningSystem.IPC
{
    /// <summary>
    /// The requests a running flight planning system takes from other programs and from a second
    /// instance of itself, over a named pipe on this machine.
    /// </summary>
    [ServiceContract]
    public interface IFlightPlanningSystemIPC
    {
        [OperationContract]
        void OpenDraftFlightFromFile(string filePath);

        [OperationContract]
        void EditFlight(FPLListItem item, string newRoute, string acft);
    }

    /// <summary>
    /// Sends requests to the running flight planning system (see FlightPlanningSystemIPCHoster).
    /// </summary>
    public class PPS8IPCClient
    {
        public const string EndpointAddress = "net.pipe://localhost/PPS8/FlightPlanningSystem";

        public void OpenDraftFlightFromFile(string filePath)
        {
            var factory = new ChannelFactory<IFlightPlanningSystemIPC>(new NetNamedPipeBinding(), new EndpointAddress(EndpointAddress));
            try
            {
                factory.CreateChannel().OpenDraftFlightFromFile(filePath);
                factory.Close();
            }
            catch
            {
                factory.Abort();
                throw;
            }
        }
    }
}
