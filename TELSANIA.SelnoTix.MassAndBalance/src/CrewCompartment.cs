/*
 * Wraps one crew compartment domain object for data binding, exposing its role, crew member id,
 * weight, station and moment. Setting ActualWeight writes the mass onto the first crew role,
 * refreshes Moment and broadcasts an MBLocalChangedMessage carrying this instance. Any
 * MBLocalCrewChangedMessage makes bound views re-read CrewMemberID, ActualWeight and Moment.
 */
using SelnoTix.Utility.ASUnits.ASMass;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.VisualBasic;
using System;
using System.ComponentModel;
using System.Linq;

namespace TELSANIA.SelnoTix.MassAndBalance.ViewModel
{
    public class CrewCompartment : INotifyPropertyChanged
    {
        // ****************************************************************************************
        // private variable
        // ****************************************************************************************
        private global::SelnoTix.Domain.Aircraft.ECrewCompartment pLoadItem;
        private IMassUnit pWeightUnit = null;
        private MassAndBalanceViewModel pParent;
        /// <summary>
        /// Holds the last crew member id found. It starts empty and keeps its old value when no
        /// crew member is available.
        /// </summary>
        private string privateCrewMemberID = "";
       

        public CrewCompartment(global::SelnoTix.Domain.Aircraft.ECrewCompartment xLoadItem, MassAndBalanceViewModel parentViewModel)
        {

            if (parentViewModel is null)
            {
                throw new ArgumentNullException("parentViewModel");
            }
            pLoadItem = xLoadItem;
            pParent = parentViewModel;
            pWeightUnit = pParent.WeightUnit;
            // The message content is ignored, and any crew change refreshes all three dependent
            // properties.
            Messenger.Default.Register<MBLocalCrewChangedMessage>(this, (MBLocalCrewChangedMessage message) => LocalChangeNotified());
        }

       

        public string CrewMemberRole
        {
            get { return pLoadItem.Specification.Identifier; }
            set  {  pLoadItem.Specification.Identifier = value;     }
        }

        public double ActualWeight
        { get { return Math.Round(pLoadItem.calculateWeight().In(pWeightUnit, -1)); }
            set
            {
            try
            {

                var xCrewMembers = pLoadItem.GetCrew();
                var xCrewMember = pLoadItem.CrewRoles.ElementAtOrDefault(0);
                // Only the first crew role receives the weight, and no maximum is applied here.
                // With no roles the null result throws, and the catch shows the message.
                pLoadItem.CrewRoles.ElementAtOrDefault(0).Weight = ASMass.Create(value, pWeightUnit);
                }
                catch (Exception e)
                {
                    // The Retry/Cancel choice is not read, so the setter goes on as if the write
                    // had succeeded.
                    Interaction.MsgBox(e.Message, MsgBoxStyle.RetryCancel, null);
                }
                // These run even after a failed write, so views and listeners re-read the
                // unchanged weight.
                RaisePropertyChanged("Moment");
                SendMessage();
            }
        }

        public string CrewMemberID
        {
            get
            {               
                if(pLoadItem.GetCrew() != null)
                {
                    // Only the first crew entry is consulted, cast to ECrew.
                    var xCrew = (global::SelnoTix.Domain.Crew.ECrew)pLoadItem.GetCrew().ElementAtOrDefault(0);
                    if(xCrew != null && xCrew.CrewMember != null)
                    {
                        privateCrewMemberID = xCrew.CrewMember.CrewMemberID;
                    }
                }
                return privateCrewMemberID;
            }       
        }

        public double Station
        {
            get { return pLoadItem.Specification.Station.BaseValue; }
        }

        public double Moment
        {
            get { return Station * ActualWeight; }
        }

        // ************************************
        // Message Handling & Change Notficiation
        // ************************************
        private void SendMessage()
        {
            MBLocalChangedMessage xMessage = new MBLocalChangedMessage();
            xMessage.Data = this;
            Messenger.Default.Send(xMessage);
        }
        public void LocalChangeNotified()
        {
            RaisePropertyChanged("CrewMemberID");
            RaisePropertyChanged("ActualWeight");
            RaisePropertyChanged("Moment");
        }
        public event PropertyChangedEventHandler PropertyChanged;
        public void RaisePropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }
}
