/*
 * View model for one fuel tank that shows its fuel and ballast in the parent view model's mass
 * unit. It keeps fuel plus ballast within the tank's maximum capacity and computes the moment from
 * the station. It tells the rest of the screen about edits by sending an MBLocalChangedMessage. It
 * listens for MBLocalTotalFuelChangedMessage to refresh its own bound values.
 */
using System;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.ASMass;
using Microsoft.VisualBasic;
using GalaSoft.MvvmLight.Messaging;
using System.ComponentModel;
using System.Windows.Media;

namespace TELSANIA.SelnoTix.MassAndBalance.ViewModel
{
    public class FuelTankType : INotifyPropertyChanged
    {
        private EFuelTank pLoadItem;
        private IMassUnit pWeightUnit;

        /// <summary>
        /// The unit is read from the parent only here and never reassigned, so a later change to
        /// the parent's WeightUnit does not reach this tank.
        /// </summary>
        MassAndBalanceViewModel pParent;
        public FuelTankType(EFuelTank xLoadItem, MassAndBalanceViewModel parentViewModel)
        {
            if (parentViewModel == null)
            {
                throw new ArgumentNullException(nameof(parentViewModel));
            }

            pLoadItem = xLoadItem;
            pParent = parentViewModel;
            pWeightUnit = pParent.WeightUnit;

            // Registered with this instance as recipient, so any total-fuel change broadcast
            // anywhere re-raises this tank's weight and moment bindings.
            Messenger.Default.Register<MBLocalTotalFuelChangedMessage>(this, (MBLocalTotalFuelChangedMessage m) =>
            {
                LocalChangeNotified();
            });
        }

        public string FuelTankID
        {
            get
            {
                return pLoadItem.Specification.Identifier;
            }
        }

        public double TotalWeight
        {
            get
            {
                return ActualWeight + BallastWeight;
            }
        }

        public bool IsBallastTank
        {
            get
            {
                return FuelTank.FuelTankSpecification.BallastTank;
            }
        }

        public double ActualWeight
        {
            get
            {
                // Rounded to whole units for display, so the value read back can differ slightly
                // from the stored mass.
                return Math.Round(pLoadItem.CurrentFuelAmount.In(pWeightUnit));
            }
            set
            {
                // Fuel may only fill the space left after ballast: capacity 1000 with ballast 200
                // lets fuel reach 800, so setting 900 stores 800.
                var xMaxWeight = pLoadItem.FuelTankSpecification.MaxCapacity - pLoadItem.CurrentBallastAmount;

                if (value > xMaxWeight.In(pWeightUnit))
                {
                    value = xMaxWeight.In(pWeightUnit);
                }

                pLoadItem.CurrentFuelAmount = ASMass.Create(value, pWeightUnit);

                // Moment depends on fuel weight, so its binding must be refreshed as well.
                RaisePropertyChanged("Moment");
                SendMessage();
            }
        }

        public double MaxWeight
        {
            get
            {
                return Math.Round(pLoadItem.FuelTankSpecification.MaxCapacity.In(pWeightUnit));
            }
        }

        public double Station
        {
            get
            {
                return pLoadItem.Specification.Station.BaseValue;
            }
        }

        /// <summary>
        /// Uses the rounded weights, and ballast adds nothing for tanks that are not ballast tanks.
        /// </summary>
        public double Moment
        {
            get
            {
                return Station * (ActualWeight + BallastWeight);
            }
        }

        public EFuelTank FuelTank
        {
            get
            {
                return pLoadItem;
            }
        }

        public double BallastWeight
        {
            get
            {
                // Non-ballast tanks always report zero, whatever CurrentBallastAmount holds.
                if (IsBallastTank)
                {
                    return Math.Round(pLoadItem.CurrentBallastAmount.In(pWeightUnit));
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                // Writes to a non-ballast tank are silently ignored and send no message.
                if (IsBallastTank)
                {
                    // Mirrors the fuel setter: ballast is capped at the capacity not taken by
                    // fuel.
                    var xMaxWeight = pLoadItem.FuelTankSpecification.MaxCapacity - pLoadItem.CurrentFuelAmount;

                    if (value > xMaxWeight.In(pWeightUnit))
                    {
                        value = xMaxWeight.In(pWeightUnit);
                    }
                    pLoadItem.CurrentBallastAmount = ASMass.Create(value, pWeightUnit);

                    RaisePropertyChanged("Moment");
                    SendMessage();
                }
            }
        }

        /// <summary>
        /// Greys out the ballast column for tanks that cannot carry ballast.
        /// </summary>
        public SolidColorBrush BallastForegroundColor
        {
            get
            {
                if (IsBallastTank)
                {
                    return new SolidColorBrush(Colors.Black);
                }
                else
                {
                    return new SolidColorBrush(Colors.Gainsboro);
                }
            }
        }

        public bool UseBallastTanks
        {
            get
            {
                return pParent.UseBallastTank;
            }
        }

        private void SendMessage()
        {
            var xMessage = new MBLocalChangedMessage();
            // The tank itself is the payload, so receivers can tell which tank changed.
            xMessage.Data = this;
            Messenger.Default.Send(xMessage);
        }

        /// <summary>
        /// Called when fuel totals change elsewhere, since the stored fuel amount may then differ
        /// from what the bindings last showed.
        /// </summary>
        public void LocalChangeNotified()
        {
            RaisePropertyChanged("ActualWeight");
            RaisePropertyChanged("Moment");
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string property)
        {
            // PropertyChanged is null until a binding subscribes, so raising is skipped when
            // nothing listens.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }
}
