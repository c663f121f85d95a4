/*
 * Wraps one cargo compartment domain object for data binding, exposing its weight, maximum,
 * station and moment in the mass unit the parent view model had at construction. Setting
 * ActualWeight clamps the value to the compartment maximum, raises CargoChanged with the domain
 * item and new mass, refreshes Moment and broadcasts an MBLocalChangedMessage carrying this
 * instance. Incoming MBLocalTotalCargoChangedMessage broadcasts make bound views re-read
 * ActualWeight and Moment. Failures while setting are reported as warnings through the error
 * controller instead of being thrown.
 */
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Utility.ASUnits.ASMass;
using CErrorController;
using GalaSoft.MvvmLight.Messaging;
using System;
using System.ComponentModel;

namespace TELSANIA.SelnoTix.MassAndBalance.ViewModel
{
    public class CargoCompartment : INotifyPropertyChanged
    {
        // ****************************************************************************************
        // private variable
        // ****************************************************************************************
        private global::SelnoTix.Domain.Aircraft.ECargoCompartment pLoadItem;
        /// <summary>
        /// Copied from the parent once in the constructor, and every conversion in this class uses
        /// it.
        /// </summary>
        private IMassUnit pWeightUnit = null;
        private MassAndBalanceViewModel pParent;
        
        public CargoCompartment(global::SelnoTix.Domain.Aircraft.ECargoCompartment xLoadItem, MassAndBalanceViewModel parentViewModel)
        {

            if (parentViewModel is null)
            {
                // The parent is required because the weight unit is read from it straight away.
                throw new ArgumentNullException("parentViewModel");
            }
            pLoadItem = xLoadItem;
            pParent = parentViewModel;
            pWeightUnit = pParent.WeightUnit;
            // Registers with the default messenger so that total-cargo changes trigger
            // LocalChangeNotified.
            Messenger.Default.Register<MBLocalTotalCargoChangedMessage>(this, LocalChangeNotified);
        }

       public IMassUnit WeightUnit
        {
            get { return pWeightUnit; }
        }

        public string CompartmentId
        {
            get { return pLoadItem.Specification.Identifier; }
        }

        public double ActualWeight
        {
            // Rounded to a whole number in the current unit, so Moment works from this rounded
            // figure and not the exact mass.
            get { return Math.Round(pLoadItem.calculateWeight().In(pWeightUnit, -1)); }
            set
            {
                try
                {
                    
                    global::SelnoTix.Domain.Aircraft.ECargoCompartmentSpecification xSpec = (global::SelnoTix.Domain.Aircraft.ECargoCompartmentSpecification)(object)pLoadItem.Specification;
                    // Over-limit input is cut back to the maximum, so a maximum of 1500 and an
                    // entry of 1800 gives 1500. Smaller values pass through unchanged.
                    if (value > xSpec.MaxCargoWeight.In(pWeightUnit, -1))
                    {
                        value = xSpec.MaxCargoWeight.In(pWeightUnit, -1);
                    }
                    OnCargoChanged(ASMass.Create(value, pWeightUnit), CargoType.General);
                    // Only Moment is raised here. ActualWeight is refreshed when an
                    // MBLocalTotalCargoChangedMessage arrives.
                    RaisePropertyChanged("Moment");
                    SendMessage();
                }
                catch (Exception ex)
                {                   
                    // The inner exception's message is used when there is one. The flight id is
                    // null if any link in the parent chain is null.
                    CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.Warning, (ex.InnerException ?? ex).Message, pParent?.FlightDataController?.FlightSpec?.UniqueId);
                }
            }
        }

        public double MaxWeight
        {
            get { return Math.Round(((global::SelnoTix.Domain.Aircraft.ECargoCompartmentSpecification)(object)pLoadItem.Specification).MaxCargoWeight.In(pWeightUnit, -1)); }
        }

        public double Station
        {
            get { return pLoadItem.Specification.Station.BaseValue; }
        }

        public double Moment
        {
            // Station times the rounded weight: station 12.5 and weight 200 give 2500.
            get { return Station * ActualWeight; }
        }

        // *****************************************************************
        //  Private router functions to bubble up the event from the model 
        // *****************************************************************
        public event CargoChangedEventHandler CargoChanged;
        protected void OnCargoChanged(ASMass Weight, CargoType Type)
        {
            if (CargoChanged != null)
            {
                // The setter writes nothing to pLoadItem itself, so the domain weight changes only
                // if a handler applies the mass passed here.
                CargoChanged(this, pLoadItem, Weight, Type);
            }
        }
        // ************************************
        // delegate 
        // ************************************
        public delegate void CargoChangedEventHandler(object sender, global::SelnoTix.Domain.Aircraft.ECargoCompartment CargoCompartment, ASMass Weight, CargoType Type);
        // ************************************
        // Message Handling & Change Notficiation
        //*************************************
        private void SendMessage()
        {
            MBLocalChangedMessage xMessage = new MBLocalChangedMessage();
            // The instance travels as Data so that receivers can tell which compartment changed.
            xMessage.Data = this;
            Messenger.Default.Send(xMessage);
        }
        // ***************************************
        // notifies us of changes 
        //***************************************
        public void LocalChangeNotified(MBLocalTotalCargoChangedMessage message)
        {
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
