/*
 * Crew step of the guide. PIC and FO read from and write straight to the flight data controller.
 * SetCrewMember stores a new member and broadcasts the change only when the reference differs. The
 * step accepts every guide change and ignores guide selection. It counts as awaiting input until a
 * PIC is set.
 */
using System;
using GalaSoft.MvvmLight.Messaging;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Domain.Crew;
using SelnoTix.FlightPlanningViewBaseClasses.Enums;
using SelnoTix.FlightPlanningViewBaseClasses.Interface;
using SelnoTix.FlightPlanningViewBaseClasses.Messages;
using SelnoTix.FlightPlanningViewBaseClasses.Validation;
using SelnoTix.UIInfrastructure.ViewModels;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// The crew step of the guide: the pilot in command and first officer of the flight. A change
    /// is sent as a LocalCrewChangedMessage, with the old crew member as OldData.
    /// </summary>
    public class CrewViewModel : ASViewModelBase, IGuideEnabledViewModel
    {
        private CFlightDataController m_FlightDataController;

        public CrewViewModel(CFlightDataController flightDataController)
        {
            m_FlightDataController = flightDataController ?? throw new ArgumentNullException(nameof(flightDataController));
        }

        public ECrewMember PIC
        {
            get { return m_FlightDataController?.PIC; }
            // PropertyChanged is raised even when SetCrewMember returned early because the same
            // instance was assigned again.
            set { SetCrewMember(m_FlightDataController.PIC, value, c => m_FlightDataController.PIC = c); RaisePropertyChanged(() => PIC); }
        }

        public ECrewMember FO
        {
            get { return m_FlightDataController?.FO; }
            set { SetCrewMember(m_FlightDataController.FO, value, c => m_FlightDataController.FO = c); RaisePropertyChanged(() => FO); }
        }

        private void SetCrewMember(ECrewMember oldValue, ECrewMember newValue, Action<ECrewMember> set)
        {
            // This is a reference comparison, not an equality check. A different ECrewMember
            // instance for the same person still counts as a change and is sent. Clearing a set
            // member to null is also a change.
            if (ReferenceEquals(oldValue, newValue))
            {
                return;
            }
            set(newValue);
            // The message type is used as the token, so only recipients registered with that token
            // receive it. The controller already holds the new member when they react.
            Messenger.Default.Send<IMessage>(new LocalCrewChangedMessage { Data = newValue, OldData = oldValue, Sender = this }, typeof(LocalCrewChangedMessage));
        }

        public void SelectedGuideItemChanged(GuideItemTypes selectedGuideType)
        {
        }

        public bool CanAcceptGuideChange(GuideItemChange guideChange) => true;

        /// <summary>A flight needs its pilot in command.</summary>
        public ValidationState GetValidationState() => PIC == null ? ValidationState.AwatingInput : ValidationState.Ok;

        public override void OnClose()
        {
            // After this, the getters return null through ?. but the setters dereference the
            // controller directly and throw.
            m_FlightDataController = null;
            base.OnClose();
        }
    }
}
