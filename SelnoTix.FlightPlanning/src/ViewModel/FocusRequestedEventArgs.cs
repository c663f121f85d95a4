using System;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// Names the view model property whose field the view should focus.
    /// </summary>
    public class FocusRequestedEventArgs : EventArgs
    {
        public FocusRequestedEventArgs(string propertyName)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; }
    }
}
