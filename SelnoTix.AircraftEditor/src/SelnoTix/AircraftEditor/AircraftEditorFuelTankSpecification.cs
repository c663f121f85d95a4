/*
 * Describes a fuel tank entry: a compartment with a maximum capacity, a ballast tank flag and a
 * flag for whether ballast selection is enabled. MaxCapacity is validated on each assignment
 * against a six-character limit, with messages kept in the base class's error store through its
 * protected ClearErrors and AddError. Changes to the ballast flag are reported through the
 * separate BallastTankChanged event rather than PropertyChanged.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.ComponentModel;
using SelnoTix.UIUtilities.AircraftViewer;
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.AircraftEditor
{
    public class AircraftEditorFuelTankSpecification : AircraftEditorCompartmentSpecification, INotifyDataErrorInfo
    {
        public AircraftEditorFuelTankSpecification(int id, IMassUnit aircraftWeightUnit) : base(id, aircraftWeightUnit)
        {
            Station = ASGenericMeasurement.CreateWithNoUnit(0);
            MaxCapacity = ASMass.Zero;
        }

        private bool _isBallastTank;
        public bool IsBallastTank
        {
            get => _isBallastTank;
            set
            {
                // Raises BallastTankChanged on every assignment, even when the value is unchanged,
                // and raises no PropertyChanged for IsBallastTank.
                _isBallastTank = value;
                RaiseBallastTankChanged();
            }
        }


        public event EventHandler BallastTankChanged;
        private void RaiseBallastTankChanged()
        {
            // The event arguments are passed as null, so handlers must not read them.
            BallastTankChanged?.Invoke(this, null);
        }

        private bool _shouldBallastTankSelectionBeEnabled;

        public bool ShouldBallastTankSelectionBeEnabled
        {
            get => _shouldBallastTankSelectionBeEnabled;
            set
            {
                _shouldBallastTankSelectionBeEnabled = value;
                RaisePropertyChanged("ShouldBallastTankSelectionBeEnabled");
            }
        }

        public int MaxCapacityNumberOfChars => 6;

        private ASMass _maxCapacity;
        public ASMass MaxCapacity
        {
            get => _maxCapacity;
            set
            {
                // Validation runs before the store and only records errors; an out-of-range
                // capacity is still kept and announced.
                ValidateMaxCapacity(value);

                _maxCapacity = value;
                RaisePropertyChanged("MaxCapacity");
            }
        }

        private void ValidateMaxCapacity(ASMass inputValue)
        {
            string propertyName = "MaxCapacity";
            ClearErrors(propertyName);

            int maxValue = WeightHelper.GetMaxWeightByNumberOfChars(MaxCapacityNumberOfChars, AircraftWeightUnit);
            string friendlyPropertyName = "Max capacity";
            
            if (inputValue.In(AircraftWeightUnit) > maxValue)
            {
                AddError(propertyName, $"{friendlyPropertyName} exceeds the max value for this field: {maxValue}");
            }
            if (inputValue.In(AircraftWeightUnit)< 0)
            {
                AddError(propertyName, friendlyPropertyName + " must be 0 (zero) or larger");
            }
        }

        #region Implementation of INotifyDataErrorInfo
        private readonly Dictionary<string, List<string>> _errorsByPropertyName = new Dictionary<string, List<string>>();

        #endregion
    }
}
