/*
 * Supplies a view model for the designer that exposes the MEL item number, limitations and limits
 * as plain settable properties and implements the observer and guide interfaces as no-ops with
 * fixed results.
 */
namespace SelnoTix.FlightPlanning.View.DesignData
{
    using SelnoTix.Domain.ASFlight.Entity.Mel;
    using SelnoTix.FlightPlanningViewBaseClasses.Interface;
    using SelnoTix.FlightPlanningViewBaseClasses.Validation;
    using SelnoTix.UIInfrastructure.ViewModels;
    using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;
    using SelnoTix.Utility.ASErrorHandling;
    using System;
    using System.Collections.Generic;

    public class MinEquipmentListViewModelDesignData : ASViewModelBase, IObserver, IGuideEnabledViewModel
    {
        public string MelItemNo { get; set; }
        public List<EMelLimitation> Limitations { get; set; }
        public string[] Limits { get; set; }

        public bool Update(ISubject source, IEvent raisedEvent, EventArgs args = null)
        {
            // It always returns false, so no raised event is ever reported as handled.
            return false;
        }

        public void OnExceptionoccurred(ASException ex)
        {
        }

        public bool CanAcceptGuideChange(GuideItemChange guideChange)
        {
            // It always accepts, so this model never blocks a guide change.
            return true;
        }

        public ValidationState GetValidationState()
        {
            // It returns the type's default value instead of computing a validation state.
            return default(ValidationState);
        }

        public void SelectedGuideItemChanged(SelnoTix.FlightPlanningViewBaseClasses.Enums.GuideItemTypes selectedGuideType)
        {
        }
    }
}
