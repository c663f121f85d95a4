using Network = SelnoTix.Legacy.Connectivity.Network;

namespace SelnoTix.Foundation.BeldeZa
{
	public class Settings
    {
        private static bool offlineModeEnabled;

        /// <summary>
        /// Simples way is to set this and the web service call will be ignored.
        /// </summary>
        public static bool OfflineModeEnabled
        {
            get { return offlineModeEnabled; }
            // Setting true also marks the global network as disconnected, and setting false marks
            // it connected.
            set { offlineModeEnabled = value; Network.IsConnected = !value; }
        }


    }

}
