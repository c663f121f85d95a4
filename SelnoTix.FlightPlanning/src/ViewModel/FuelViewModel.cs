/*
 * Fuel step of the guide. It observes the flight data controller for log and specification changes
 * and forwards them to the contingency fuel child, which reaches the controller, specification and
 * log back through this instance. The child exists only if a specification is loaded at
 * construction. Otherwise it stays null for the life of this view model, and every call to it is
 * skipped.
 */
using System;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.FlightPlanning.ViewModel.ContingencyFuel;
using SelnoTix.FlightPlanningViewBaseClasses.Enums;
using SelnoTix.FlightPlanningViewBaseClasses.Interface;
using SelnoTix.FlightPlanningViewBaseClasses.Validation;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// The fuel step of the guide: the flight's fuel figures and its contingency fuel choice.
    /// </summary>
    public class FuelViewModel : ASViewModelBase, IObserver, IGuideEnabledViewModel
    {
        public FuelViewModel(CFlightDataController flightDataController)
        {
            FlightDataController = flightDataController ?? throw new ArgumentNullException(nameof(flightDataController));
            // Both subscriptions are removed together by Unsubscribe(this) in OnClose.
            FlightDataController.Subscribe(this, CFlightDataController.FlightLogChangedEvent);
            FlightDataController.Subscribe(this, CFlightDataController.FlightSpecificationChangedEvent);
            // ContingencyFuelViewModel is get-only, so this is the only place it can be created. A
            // specification that arrives later does not create it.
            if (FlightSpec != null)
            {
                ContingencyFuelViewModel = new ContingencyFuelViewModel(this);
                // Synchronises the initial choice with the specification's flags. This is the same
                // call made on every later specification change.
                ContingencyFuelViewModel.SetContingencyFuelByBooleanValues();
            }
        }

        public CFlightDataController FlightDataController { get; private set; }

        public EFlightSpecification FlightSpec => FlightDataController?.FlightSpec;

        public EFlightLog FlightLog => FlightDataController?.FlightLog;

        public ContingencyFuelViewModel ContingencyFuelViewModel { get; }

        public bool Update(ISubject source, IEvent raisedEvent, EventArgs args = null)
        {
            // Events are matched by reference against the controller's static event instances.
            if (raisedEvent == CFlightDataController.FlightLogChangedEvent)
            {
                RaisePropertyChanged(() => FlightLog);
                ContingencyFuelViewModel?.UpdateInvalidRouteWarnings();
            }
            else if (raisedEvent == CFlightDataController.FlightSpecificationChangedEvent)
            {
                ContingencyFuelViewModel?.SetContingencyFuelByBooleanValues();
            }
            // Returns true for every event, including events not handled above.
            return true;
        }

        public void SelectedGuideItemChanged(GuideItemTypes selectedGuideType)
        {
            // Refreshes every binding of the contingency panel whenever any guide item is
            // selected, whatever its type.
            ContingencyFuelViewModel?.RaiseAllPropertyChanged();
        }

        public bool CanAcceptGuideChange(GuideItemChange guideChange) => true;

        /// <summary>Waiting for input until the flight is calculated; an unapplied contingency choice is an error.</summary>
        public ValidationState GetValidationState()
        {
            // No flight log yet means the flight has not been calculated, so the step is still
            // waiting.
            if (FlightLog == null)
            {
                return ValidationState.AwatingInput;
            }
            // Without a contingency child, this is Ok as soon as a log exists.
            return ContingencyFuelViewModel?.IsDirty == true ? ValidationState.Error : ValidationState.Ok;
        }

        public override void OnClose()
        {
            FlightDataController?.Unsubscribe(this);
            FlightDataController = null;
            base.OnClose();
        }
    }
}
