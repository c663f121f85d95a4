using System;
using SelnoTix.Domain.ASFlight.FlightSpecification;

namespace SelnoTix.Controller.FlightDataController
{
    /// <summary>
    /// What the flight data controller's states see of their controller: the flight, the current
    /// state, the change events and the two steps of a recalculation.
    /// </summary>
    public interface IFlightDataController
    {
        EFlightSpecification FlightSpec { get; }

        FlightDataControllerState State { get; set; }

        void RaiseFlightSpecChangedEvent();

        void RaiseFlightLogChangedEvent();

        void ApplyDefaultValues();

        void PerformCalculation();
    }

    /// <summary>
    /// Hands the flight data controller its states and restarts the delay before a calculation.
    /// </summary>
    public interface IFlightControllerStateFacotry
    {
        FlightDataControllerState GetNextState();

        FlightDataControllerState GetInitialFlightSpecChangedState();

        FlightDataControllerState GetIdleState();

        void ResetTimedAction();
    }

    /// <summary>
    /// Marks the states in which the routes of the flight may be changed (no result is awaited).
    /// </summary>
    public interface IRouteChangeIsAllowedState
    {
    }
}
