using System;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// Implemented by view models that can ask the view to focus a field
    /// </summary>
    public interface IRequestFocus
    {
        /// <summary>
        /// Raised when the view model wants the view to move focus to a field, for example
        /// ATCRouteString or FlightLevel.
        /// </summary>
        event EventHandler<FocusRequestedEventArgs> FocusRequested;
    }
}
