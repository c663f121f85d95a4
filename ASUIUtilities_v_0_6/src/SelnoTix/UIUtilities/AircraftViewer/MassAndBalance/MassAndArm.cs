/*
 * Holds one editable row of mass-and-balance data: a mass together with the arm range allowed at
 * it. It raises change notifications for bound views and reports validation errors through
 * INotifyDataErrorInfo. Only Mass is validated. Each set clears its earlier errors, then checks
 * the value, converted to the aircraft weight unit, against an upper limit derived from the
 * six-character field width and against zero. Errors live in a per-property dictionary whose keys
 * exist only while they hold at least one message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.ASMass;
using GalaSoft.MvvmLight;

namespace SelnoTix.UIUtilities.AircraftViewer.MassAndBalance
{
    public class MassAndArm : ViewModelBase, INotifyDataErrorInfo
    {
        #region Fields

        private ASMass _mass;
        private double _minArm;
        private double _maxArm;

        private readonly Dictionary<string, List<string>> _errorsByPropertyName = new Dictionary<string, List<string>>();
        #endregion

        public MassAndArm(int id, ASMass mass, double minArm, double maxArm, IMassUnit aircraftWeightUnit)
        {
            // AircraftWeightUnit must be assigned before Mass, because the Mass setter validates
            // through it; moving this line below would validate against an unset unit.
            AircraftWeightUnit = aircraftWeightUnit;
            Id = id;
            Mass = mass;

            MinArm = minArm;
            MaxArm = maxArm;
        }
        /// <summary>
        /// Field width for the mass entry; ValidateMass turns it into the largest mass that fits in
        /// this many characters.
        /// </summary>
        public int MassNumberOfChars => 6;
        public IMassUnit AircraftWeightUnit { get; }
        public int Id { get; }
        public ASMass Mass 
        { 
            get
            {
                return _mass;
            }
            set
            {
                // Validation runs before assignment but does not block it, so an out-of-range mass
                // is still stored and shown alongside its errors.
                ValidateMass(value);

                _mass = value;
                RaisePropertyChanged(nameof(Mass));
            }
        }
        public double MinArm 
        {
            get
            {
                return _minArm;
            }
            set
            {
                _minArm = value;
                RaisePropertyChanged(nameof(MinArm));
            }
        }
        public double MaxArm 
        {
            get
            {
                return _maxArm;
            }
            set
            {
                _maxArm = value;
                RaisePropertyChanged(nameof(MaxArm));
            }
        }

        private void ValidateMass(ASMass inputValue)
        {
            var propertyName = nameof(Mass);
            // Old messages are dropped first, so a corrected value leaves no stale error behind.
            ClearErrors(propertyName);
            var maxMassInMassNumberOfChars = WeightHelper.GetMaxWeightByNumberOfChars(MassNumberOfChars, AircraftWeightUnit);
            if (inputValue.In(AircraftWeightUnit) > maxMassInMassNumberOfChars)
            {
                AddError(propertyName, $"Mass exceeds the max value for this field: {maxMassInMassNumberOfChars}");
            }

            if (inputValue.In(AircraftWeightUnit) < 0)
            {
                AddError(propertyName, $"Mass must be 0 (zero) or larger");
            }
        }

        #region INotifyDataErrorInfo

        /// <summary>
        /// True while any key remains; ClearErrors removes keys rather than emptying their lists,
        /// so an empty list never counts.
        /// </summary>
        public bool HasErrors => _errorsByPropertyName.Any();

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        public IEnumerable GetErrors(string propertyName)
        {
            // A null property name and a property with no recorded errors both return null, which
            // bindings read as no errors.
            if (propertyName == null ||
                !_errorsByPropertyName.ContainsKey(propertyName))
                return null;

            return _errorsByPropertyName[propertyName];
        }

        public IEnumerable GetAllErrors()
        {
            // Yields one message list per property, not a flattened sequence of strings.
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

            // A repeated message is ignored and raises no event, so validating the same bad value
            // again does not fire ErrorsChanged twice.
            if (!_errorsByPropertyName[propertyName].Contains(error))
            {
                _errorsByPropertyName[propertyName].Add(error);
                OnErrorsChanged(propertyName);
            }
        }

        private void ClearErrors(string propertyName)
        {
            // ErrorsChanged fires only when errors were actually removed.
            if (_errorsByPropertyName.ContainsKey(propertyName))
            {
                _errorsByPropertyName.Remove(propertyName);
                OnErrorsChanged(propertyName);
            }
        }


        #endregion
    }
}
