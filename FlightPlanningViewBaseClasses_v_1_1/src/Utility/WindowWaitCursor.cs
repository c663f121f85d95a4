using System;
using System.Windows.Input;

namespace SelnoTix.FlightPlanningViewBaseClasses.Utility
{
    /// <summary>
    /// Shows the wait cursor over the application until disposed; the cursor that was set before
    /// comes back then.
    /// </summary>
    public class WindowWaitCursor : IDisposable
    {
        private readonly Cursor m_PreviousCursor;

        public WindowWaitCursor()
        {
            m_PreviousCursor = Mouse.OverrideCursor;
            Mouse.OverrideCursor = Cursors.Wait;
        }

        public void Dispose()
        {
            Mouse.OverrideCursor = m_PreviousCursor;
        }
    }
}
