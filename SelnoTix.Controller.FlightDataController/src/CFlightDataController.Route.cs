using System;
using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;

namespace SelnoTix.Controller.FlightDataController
{
    public partial class CFlightDataController : IObserver
    {
        /// <summary>
        /// After the risk assessment of the route was completed: the flight's observers refresh
        /// what they show of the flight log, the risk assessment page among them.
        /// </summary>
        public void UpdateRiskAssesments() => RaiseFlightLogChangedEvent();

        /// <summary>
        /// An event of a child controller of this flight (e.g. a runway analysis one, which
        /// unsubscribes its parent when it is cleaned up) is passed on to the flight's observers.
        /// </summary>
        public bool Update(ISubject source, IEvent raisedEvent, EventArgs args = null)
        {
            NotifyObservers(raisedEvent, args);
            return true;
        }
    }
}
