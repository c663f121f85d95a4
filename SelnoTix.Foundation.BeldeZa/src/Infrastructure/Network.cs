namespace SelnoTix.Legacy.Connectivity
{
    /// <summary>Whether the programs may reach the network; cleared by the offline mode.</summary>
    public static class Network
    {
        public static bool IsConnected { get; set; } = true;
    }
}
