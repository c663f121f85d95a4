/*
 * Holds editable passenger and luggage weights for an aircraft and reports their validation errors
 * to a bound view. Each property setter first runs a per-field validator that funnels into
 * ValidateWeight, then stores the value and raises PropertyChanged. ValidateWeight clears the
 * field's earlier errors and records new ones in a dictionary keyed by property name, raising
 * ErrorsChanged on each change. The view reads these errors back through GetErrors and HasErrors.
 * Invalid values are still stored, so the errors describe the current value rather than blocking
 * it.
 */
using SelnoTix.Utility.ASUnits.ASMass;
using GalaSoft.MvvmLight;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using SelnoTix.UIUtilities.AircraftViewer;

namespace SelnoTix.AircraftEditor
{
    public class AircraftEditorWeightParameters : ViewModelBase, INotifyDataErrorInfo
    {
        #region MVVM VM fields

        private ASMass _malePaxWeight;
        private ASMass _femalePaxWeight;
        private ASMass _childrenPaxWeight;
        private ASMass _infantPaxWeight;
        /// <summary>
        /// These two fields are public, so code can write them directly and bypass the validation
        /// and notifications done by StandardLuggagePaxWeight and AdultPaxWeight.
        /// </summary>
        public ASMass _standardLuggagePaxWeight;
        public ASMass _adultPaxWeight;

        #endregion MVVM VM fields

        #region VM Validation

        /// <summary>
        /// Character count passed with the aircraft unit to
        /// WeightHelper.GetMaxWeightByNumberOfChars, which supplies the upper bound that
        /// ValidateWeight checks against.
        /// </summary>
        private int PaxWeightNumberOfChars => 3;
        private IMassUnit AircraftWeightUnit { get; }

        public AircraftEditorWeightParameters(IMassUnit aircraftWeightUnit)
        {
            // This must be set before the property assignments below, because each setter
            // validates in this unit. Zero is never negative, so only the upper-bound check can
            // flag these starting values.
            AircraftWeightUnit = aircraftWeightUnit;
            MalePaxWeight = ASMass.Zero;
            FemalePaxWeight = ASMass.Zero;
            ChildrenPaxWeight = ASMass.Zero;
            InfantPaxWeight = ASMass.Zero;
            AdultPaxWeight = ASMass.Zero;
            StandardLuggagePaxWeight = ASMass.Zero;
        }

        public ASMass MalePaxWeight
        {
            get { return _malePaxWeight; }
            set
            {
                // Validation runs before the store and the notification, so ErrorsChanged fires
                // ahead of PropertyChanged. The value is kept even when it fails.
                ValidateMalePaxWeight(value);
                _malePaxWeight = value;
                // The parameterless call relies on ViewModelBase picking up the caller's member
                // name, here MalePaxWeight.
                RaisePropertyChanged();
            }
        }

        public ASMass FemalePaxWeight
        {
            get { return _femalePaxWeight; }
            set
            {
                ValidateFemalePaxWeight(value);
                _femalePaxWeight = value;
                RaisePropertyChanged();
            }
        }

        public ASMass ChildrenPaxWeight
        {
            get { return _childrenPaxWeight; }
            set
            {
                ValidateChildrenPaxWeight(value);
                _childrenPaxWeight = value;
                RaisePropertyChanged();
            }
        }

        public ASMass InfantPaxWeight
        {
            get { return _infantPaxWeight; }
            set
            {
                ValidateInfantPaxWeight(value);
                _infantPaxWeight = value;
                RaisePropertyChanged();
            }
        }

        public ASMass StandardLuggagePaxWeight
        {
            get { return _standardLuggagePaxWeight; }
            set
            {
                ValidateStandardLuggageWeight(value);
                _standardLuggagePaxWeight = value;
                RaisePropertyChanged();
            }
        }

        public ASMass AdultPaxWeight
        {
            get { return _adultPaxWeight; }
            set
            {
                ValidateAdultPaxWeight(value);
                _adultPaxWeight = value;
                RaisePropertyChanged();
            }
        }

        private void ValidateMalePaxWeight(ASMass inputValue)
        {
            var paramName = nameof(MalePaxWeight);
            ValidateWeight(inputValue, paramName, "Male");
        }

        private void ValidateFemalePaxWeight(ASMass inputValue)
        {
            var paramName = nameof(FemalePaxWeight);
            ValidateWeight(inputValue, paramName, "Female");
        }

        private void ValidateChildrenPaxWeight(ASMass inputValue)
        {
            var paramName = nameof(ChildrenPaxWeight);
            ValidateWeight(inputValue, paramName, "Children");
        }

        private void ValidateInfantPaxWeight(ASMass inputValue)
        {
            var paramName = nameof(InfantPaxWeight);
            ValidateWeight(inputValue, paramName, "Infant");
        }

        private void ValidateAdultPaxWeight(ASMass inputValue)
        {
            var paramName = nameof(AdultPaxWeight);
            ValidateWeight(inputValue, paramName, "Adult");
        }

        private void ValidateStandardLuggageWeight(ASMass inputValue)
        {
            var paramName = nameof(StandardLuggagePaxWeight);
            ValidateWeight(inputValue, paramName, "Standard luggage");
        }

        /// <summary>
        /// Both bounds are compared after converting the mass into AircraftWeightUnit, so the limit
        /// and the number in the message are in that unit. The two checks are independent, and a
        /// value that passes both leaves the field with no entry.
        /// </summary>
        private void ValidateWeight(ASMass inputValue, string fieldName, string fieldFriendlyName)
        {
            // Earlier messages are dropped first, so a corrected value leaves no stale error. For
            // example, a too-large male weight followed by zero ends with no MalePaxWeight entry.
            ClearErrors(fieldName);
            var maxNumWeight = WeightHelper.GetMaxWeightByNumberOfChars(PaxWeightNumberOfChars, AircraftWeightUnit);
            if(inputValue.In(AircraftWeightUnit) > maxNumWeight)
            {
                AddError(fieldName, $"{fieldFriendlyName} weight exceeds the max value for this field: {maxNumWeight}");
            }
            if (inputValue.In(AircraftWeightUnit) < 0)
            {
                AddError(fieldName, $"{fieldFriendlyName} weight must be 0 (zero) or larger");
            }
        }

        #endregion VM Validation


        #region Data error handling for GUI

        /// <summary>
        /// Every key holds at least one message, because AddError adds to a list right after
        /// creating it and ClearErrors removes whole entries.
        /// </summary>
        private readonly Dictionary<string, List<string>> _errorsByPropertyName = new Dictionary<string, List<string>>();

        /// <summary>
        /// True while any property still has an entry.
        /// </summary>
        public bool HasErrors => _errorsByPropertyName.Any();

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        public IEnumerable GetErrors(string propertyName)
        {
            // A null or unknown name returns null rather than an empty sequence.
            if(propertyName == null)
            {
                return null;
            }
            if (!_errorsByPropertyName.ContainsKey(propertyName))
            {
                return null;
            }
            return _errorsByPropertyName[propertyName];
        }

        public IEnumerable GetAllErrors()
        {
            // Yields one List<string> per property rather than individual messages, evaluated
            // lazily over the live dictionary.
            return _errorsByPropertyName.Select(e => e.Value);
        }

        private void OnErrorsChanged(string propertyName)
        {
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
        }

        private void AddError(string propertyName, string error)
        {
            if (!_errorsByPropertyName.ContainsKey(propertyName))
            {
                _errorsByPropertyName[propertyName] = new List<string>();
            }

            // A repeated message is ignored and raises no event.
            if (!_errorsByPropertyName[propertyName].Contains(error))
            {
                _errorsByPropertyName[propertyName].Add(error);
                OnErrorsChanged(propertyName);
            }
        }

        private void ClearErrors(string propertyName)
        {
            // Raises ErrorsChanged only when the property actually had errors.
            if (_errorsByPropertyName.ContainsKey(propertyName))
            {
                _errorsByPropertyName.Remove(propertyName);
                OnErrorsChanged(propertyName);
            }
        }

        #endregion Data error handling for GUI
    }
}
