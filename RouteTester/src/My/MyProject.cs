namespace RouteTester.My
{
    /// <summary>The VB "My" objects this library uses: the computer (its network state and events).</summary>
    internal static class MyProject
    {
        private static readonly Microsoft.VisualBasic.Devices.Computer m_Computer = new Microsoft.VisualBasic.Devices.Computer();

        internal static Microsoft.VisualBasic.Devices.Computer Computer
        {
            get { return m_Computer; }
        }
    }
}
