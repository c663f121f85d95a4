/*
 * Holds the shared state of an editable aircraft compartment (id, identifier, station and the
 * aircraft's mass unit) and keeps per-property validation messages for INotifyDataErrorInfo.
 * Derived classes validate from their property setters by calling ValidateWeight or by overriding
 * ValidateStation. Validation first clears the property's messages and then adds new ones, and
 * each clear or add that changes the store raises ErrorsChanged for that property. Bindings read
 * the results through GetErrors, HasErrors and GetAllErrors.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SelnoTix.UIUtilities.AircraftViewer;
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.ASMass;
using GalaSoft.MvvmLight;

namespace SelnoTix.AircraftEditor
{
    public abstract class AircraftEditorCompartmentSpecification : ViewModelBase, INotifyDataErrorInfo
    {
        public AircraftEditorCompartmentSpecification(int id, IMassUnit aircraftWeightUnit)
        {
            Id = id;
            AircraftWeightUnit = aircraftWeightUnit;
            Identifier = "";
            Station = ASGenericMeasurement.CreateWithNoUnit(0);
        }

        public int Id { get; set; }

        public IMassUnit AircraftWeightUnit { get; }

        private string _identifier;
        public string Identifier
        {
            // A stored "-" reads back as an empty string, so a placeholder identifier, such as the
            // one given to default crew compartments, shows as blank.
            get => _identifier == "-" ? "" : _identifier;
            set => _identifier = value;
        }

        public Measurement<IUnit> Station { get; set; }

        public double StationValue
        {
            get => Station.BaseValue;
            // Replaces Station with a new unitless measurement instead of changing it, then runs
            // the ValidateStation hook, which does nothing here unless a subclass overrides it.
            set
            {
                Station = ASGenericMeasurement.CreateWithNoUnit(value);
                ValidateStation();
                RaisePropertyChanged("StationValue");
            }
        }

        protected void ValidateWeight(ASMass inputValue, String fieldName, string fieldFriendlyName, int numberOfChars)
        {
            // Old messages for the field are removed first, so a value that is now in range leaves
            // no error behind. The limit comes from WeightHelper for the field's character count
            // and is compared in the aircraft's unit; this only records errors and stores nothing.
            ClearErrors(fieldName);

            int maxValue = WeightHelper.GetMaxWeightByNumberOfChars(numberOfChars, AircraftWeightUnit);

            if (inputValue.In(AircraftWeightUnit) > maxValue)
            {
                AddError(fieldName, $"{fieldFriendlyName} exceeds the max value for this field: {maxValue}");
            }
            if (inputValue.In(AircraftWeightUnit) < 0)
            {
                AddError(fieldName, $"{fieldFriendlyName} must be 0 (zero) or larger");
            }
        }

        protected virtual void ValidateStation(){}

        #region Implementation of INotifyDataErrorInfo
        private readonly Dictionary<string, List<string>> _errorsByPropertyName = new Dictionary<string, List<string>>();

        /// <summary>
        /// True while any property has an entry; ClearErrors removes the whole entry, so no empty
        /// lists remain.
        /// </summary>
        public bool HasErrors => _errorsByPropertyName.Any();

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>
        /// Returns null both for a null name and for a property with no errors, otherwise the
        /// stored list itself.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            if (propertyName == null)
            {
                return null;
            }

            if (!_errorsByPropertyName.ContainsKey(propertyName))
            {
                return null;
            }

            return _errorsByPropertyName[propertyName];
        }

        public IEnumerable<string> GetAllErrors()
        {
            return _errorsByPropertyName.SelectMany(kvp => kvp.Value.Select(e => e));

        }

        private void OnErrorsChanged(string propertyName)
        {
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));

        }

        /// <summary>
        /// A message already present for the property is not added again and raises no event.
        /// </summary>
        protected void AddError(string propertyName, string error)
        {
            if (!_errorsByPropertyName.ContainsKey(propertyName))
            {
                _errorsByPropertyName[propertyName] = new List<string>();
            }

            if (!_errorsByPropertyName[propertyName].Contains(error))
            {
                _errorsByPropertyName[propertyName].Add(error);

                OnErrorsChanged(propertyName);
            }
        }

        protected void ClearErrors(string propertyName)
        {
            if (_errorsByPropertyName.ContainsKey(propertyName))
            {
                _errorsByPropertyName.Remove(propertyName);
                OnErrorsChanged(propertyName);
            }
        }
        #endregion
    }
}
