/*
 * Models one editable aircraft configuration: dry mass and arm, pax, cargo and crew compartment
 * lists, weight and name parameters, autoload strategies and an ATC field, with its own
 * per-property error store for the dry mass. PropertyChanged events from subscribed compartments
 * and from the weight parameters are forwarded as a single ConfigurationDataChanged event.
 * Subscriptions are made in the collection and WeightParameters setters for the items present at
 * that moment, so items added later must be subscribed by the caller, as Clone does. Changing
 * AutoloadPax pushes the new strategy to every pax compartment and updates the priority visibility
 * flag. Clone builds a configuration with new parameter and compartment objects holding the same
 * values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.UIUtilities.AircraftViewer;
using SelnoTix.UIUtilities.AircraftViewer.AircraftData;
using SelnoTix.UIUtilities.AircraftViewer.MassAndBalance;
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.ASMass;
using System.Linq.Expressions;
using GalaSoft.MvvmLight;

namespace SelnoTix.AircraftEditor
{
    public class AircraftEditorConfiguration : ASViewModelBase, INotifyDataErrorInfo
    {
        /// <summary>
        /// Raised for any PropertyChanged from a subscribed compartment or from the current weight
        /// parameters; it carries no detail about what changed.
        /// </summary>
        public event EventHandler ConfigurationDataChanged;

        private ASMass _dryMass;
        private AircraftEditorWeightParameters _weightParameters;
        private ObservableCollection<IAircraftPaxCompartmentSpecification> _paxCompartments;
        private ObservableCollection<AircraftEditorCargoCompartmentSpecification> _cargoCompartments;
        private ObservableCollection<AircraftEditorCrewCompartmentSpecification> _crewCompartments;
        private AircraftViewerPaxLoadStrategy _autoloadPax;
        private AircraftViewerCargoLoadStrategy _autoloadCargo;
        private string _atcField18;
        private bool _isPaxPriorityVisible;

        /// <summary>
        /// Character count handed to WeightHelper to get the highest dry mass the field accepts.
        /// </summary>
        public int DryMassNumberOfChars => 7;

        private IMassUnit AircraftWeightUnit { get; }

        #region Implementation of INotifyDataErrorInfo
        /// <summary>
        /// Keyed by property name, each entry holding the distinct messages for it; in this class
        /// only DryMass is validated.
        /// </summary>
        private readonly Dictionary<string, List<string>> _errorsByPropertyName = new Dictionary<string, List<string>>();
        
        /// <summary>
        /// AircraftWeightUnit is set before DryMass because the DryMass setter validates against
        /// that unit. The crew list starts with eight placeholder compartments while pax and cargo
        /// start empty, and IsPaxPriorityVisible is computed from AutoloadPax, which still holds
        /// the enum's default value at this point.
        /// </summary>
        public AircraftEditorConfiguration(int id, IMassUnit aircraftWeightUnit)
        {
            Id = id;
            AircraftWeightUnit = aircraftWeightUnit;
            DryMass = ASMass.Zero;
            DryArm = ASGenericMeasurement.CreateWithNoUnit(0);
            PaxCompartments = new ObservableCollection<IAircraftPaxCompartmentSpecification>();
            CargoCompartments = new ObservableCollection<AircraftEditorCargoCompartmentSpecification>();
            CrewCompartments = new ObservableCollection<AircraftEditorCrewCompartmentSpecification>(
                CreateDefaultCrewCompartmentList(aircraftWeightUnit));

            WeightParameters = new AircraftEditorWeightParameters(aircraftWeightUnit);
            NameParameters = new AircraftEditorNameParameters();
            IsPaxPriorityVisible =
                AircraftViewerPaxCompartmentSpecification.ShouldPaxPriorityBeVisible(AutoloadPax);
        }

        /// <summary>
        /// The three compartment handlers and the weight parameter handler all turn any property
        /// change into ConfigurationDataChanged.
        /// </summary>
        private void PaxCompartmentChanged(object sender, PropertyChangedEventArgs e)
        {
            OnConfigurationDataChanged();
        }

        private void CargoCompartmentChanged(object sender, PropertyChangedEventArgs e)
        {
            OnConfigurationDataChanged();
        }

        private void CrewCompartmentChanged(object sender, PropertyChangedEventArgs e)
        {
            OnConfigurationDataChanged();
        }

        private void WeightParameterChanged(object sender, PropertyChangedEventArgs e)
        {
            OnConfigurationDataChanged();
        }

        /// <summary>
        /// The loop runs for i = 1 through 8, giving eight crew compartments with ids 1 to 8 whose
        /// identifier "-" reads back as an empty string.
        /// </summary>
        private List<AircraftEditorCrewCompartmentSpecification> CreateDefaultCrewCompartmentList(IMassUnit aircraftWeightUnit)
        {
            var list = new List<AircraftEditorCrewCompartmentSpecification>();
            for (int i = 1; i < 9; i++)
            {
                list.Add(new AircraftEditorCrewCompartmentSpecification(i,aircraftWeightUnit)
                {
                    Identifier = "-"
                }); 
            }

            return list;
        }

        public int Id { get; set; }

        public String Name { get; set; }

        public ASMass DryMass
        {
            get => _dryMass;
            set
            {
                // Null and negative masses are ignored: the setter returns without validating,
                // storing or raising a change, so the previous value stays.
                if (value == null || value.BaseValue < 0) { return; }

                // Validation only records errors; a mass above the field's limit is still stored
                // and announced.
                ValidateDryMass(value);

                _dryMass = value;
                RaisePropertyChanged("DryMass");
            }
        }

        public Measurement<IUnit> DryArm { get; set; }

        public double DryArmValue
        {
            get => DryArm.BaseValue;
            set
            {
                // DryArm is replaced with a new unitless measurement, and change notices go out
                // for both DryArmValue and DryArm, since DryArm's own setter raises none.
                DryArm = ASGenericMeasurement.CreateWithNoUnit(value);
                RaisePropertyChanged("DryArmValue");
                RaisePropertyChanged(() => DryArm); 
            }
        }

        public AircraftEditorNameParameters NameParameters { get; set; }

        public AircraftEditorWeightParameters WeightParameters
        {
            get => _weightParameters;
            set
            {
                // A non-null value gets its PropertyChanged wired to WeightParameterChanged; a
                // null value is stored and the subscription is skipped.
                _weightParameters = value;
                if (_weightParameters == null) return;
                _weightParameters.PropertyChanged += WeightParameterChanged;
            }
        }

        public ObservableCollection<IAircraftPaxCompartmentSpecification> PaxCompartments
        {
            get => _paxCompartments;
            set
            {
                _paxCompartments = value;
                if (_paxCompartments == null) return;
                // Only items of the concrete AircraftEditorPaxCompartmentSpecification type are
                // subscribed; other IAircraftPaxCompartmentSpecification implementations in the
                // collection do not trigger ConfigurationDataChanged.
                foreach (var paxCompartment in _paxCompartments.OfType<AircraftEditorPaxCompartmentSpecification>())
                {
                    paxCompartment.PropertyChanged += PaxCompartmentChanged;
                }
            }
        }
        public ObservableCollection<AircraftEditorCargoCompartmentSpecification> CargoCompartments
        {
            get => _cargoCompartments;
            set
            {
                _cargoCompartments = value;
                if (_cargoCompartments == null) return;
                // Subscribes each cargo compartment present now; ones added to the collection
                // later are not subscribed by this setter.
                foreach (var cargoCompartment in _cargoCompartments)
                {
                    cargoCompartment.PropertyChanged += CargoCompartmentChanged;
                }
            }
        }

        public ObservableCollection<AircraftEditorCrewCompartmentSpecification> CrewCompartments
        {
            get => _crewCompartments;
            set
            {
                _crewCompartments = value;
                if (_crewCompartments == null) return;
                foreach (var crewCompartment in _crewCompartments)
                {
                    crewCompartment.PropertyChanged += CrewCompartmentChanged;
                }
            }
        }

        public short NumberOfCrew { get; set; }

        public AircraftViewerPaxLoadStrategy AutoloadPax
        {
            get => _autoloadPax;
            set
            {
                // Order matters: the visibility flag is refreshed and every pax compartment is
                // switched to the new strategy before AutoloadPax is announced.
                _autoloadPax = value;
                IsPaxPriorityVisible =
                    AircraftViewerPaxCompartmentSpecification.ShouldPaxPriorityBeVisible(_autoloadPax);
                AfterPaxLoadStrategyChanged();
                RaisePropertyChanged("AutoloadPax");
            }
        }

        public AircraftViewerCargoLoadStrategy AutoloadCargo
        {
            get => _autoloadCargo;
            set
            {
                _autoloadCargo = value;
                RaisePropertyChanged("AutoloadCargo");
            }
        }

        public String ATCField18
        {
            get => _atcField18;
            set {
                _atcField18 = value;
                RaisePropertyChanged("ATCField18");
            }
        }

        public bool IsPaxPriorityVisible
        {
            get => _isPaxPriorityVisible;
            set
            {
                _isPaxPriorityVisible = value;
                RaisePropertyChanged("IsPaxPriorityVisible");
            }
        }

        private void AfterPaxLoadStrategyChanged()
        {
            // ChangePaxLoadStrategy is called on every item whatever its concrete type; for
            // AircraftEditorPaxCompartmentSpecification it also updates IsPriorityVisible and
            // revalidates priority and station for the new strategy.
            foreach (var paxCompartment in PaxCompartments)
            {
                paxCompartment.ChangePaxLoadStrategy(AutoloadPax);
            }
        }

        /// <summary>
        /// Converts to the aircraft unit, rounds halves away from zero and casts to int, so 12.5
        /// becomes 13 and -12.5 becomes -13.
        /// </summary>
        protected int RoundedMassInAircraftUnit(ASMass mass)
        {
            return (int) Math.Round(mass.In(AircraftWeightUnit), 0, MidpointRounding.AwayFromZero);
        }


        private void ValidateDryMass(ASMass inputValue)
        {
            string propertyName = "DryMass";
            // Clearing first means a corrected value removes the earlier message; each clear or
            // add that changes the store raises ErrorsChanged.
            ClearErrors(propertyName);


            // The limit depends only on DryMassNumberOfChars and the aircraft unit, as computed by
            // WeightHelper.
            int maxValue = WeightHelper.GetMaxWeightByNumberOfChars(DryMassNumberOfChars, AircraftWeightUnit);
            string friendlyPropertyName = "Dry mass";

            if (inputValue.In(AircraftWeightUnit) > maxValue)
            {
                AddError(propertyName, $"{friendlyPropertyName} exceeds the max value for this field: {maxValue}");
            }
            if (inputValue.In(AircraftWeightUnit) < 0)
            {
                AddError(propertyName, friendlyPropertyName+ " must be 0 (zero) or larger");
            }
        }

        public bool HasErrors => _errorsByPropertyName.Any();

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>
        /// Returns null for a null name or a property without errors, otherwise the stored list
        /// itself.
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

        /// <summary>
        /// Yields one element per property that has errors, each element being that property's list
        /// of messages.
        /// </summary>
        public IEnumerable GetAllErrors()
        {
            return _errorsByPropertyName.Select(e => e.Value);
        }


        private void OnErrorsChanged(string propertyName)
        {
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Duplicate messages for a property are skipped and raise no event.
        /// </summary>
        private void AddError(string propertyName, String error)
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

        private void ClearErrors(string propertyName)
        {
            if (_errorsByPropertyName.ContainsKey(propertyName))
            {
                _errorsByPropertyName.Remove(propertyName);
                OnErrorsChanged(propertyName);
            }
        }
        #endregion

        protected virtual void OnConfigurationDataChanged()
        {
            ConfigurationDataChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The initializer runs its setters in order on the new configuration: AutoloadPax is
        /// applied while the new pax list is still empty, DryMass is revalidated, and the weight
        /// parameters are copied into a fresh instance that the setter subscribes. DryArm is first
        /// set from the source and then replaced with a new unitless measurement by the DryArmValue
        /// assignment.
        /// </summary>
        public AircraftEditorConfiguration Clone(int id, string newName)
        {
            AircraftEditorConfiguration clonedConfig = new AircraftEditorConfiguration(id,AircraftWeightUnit)
            {
                Name = newName,
                AutoloadCargo = AutoloadCargo,
                AutoloadPax = AutoloadPax,
                DryArm = DryArm,
                DryMass = DryMass,
                NumberOfCrew = NumberOfCrew,
                NameParameters = new AircraftEditorNameParameters()
                {
                    ChildrenPaxTypeName = NameParameters.ChildrenPaxTypeName,
                    FemalePaxTypeName = NameParameters.FemalePaxTypeName,
                    InfantPaxTypeName = NameParameters.InfantPaxTypeName,
                    MalePaxTypeName = NameParameters.MalePaxTypeName
                },
                WeightParameters = new AircraftEditorWeightParameters(AircraftWeightUnit)
                {
                    AdultPaxWeight = WeightParameters.AdultPaxWeight,
                    ChildrenPaxWeight = WeightParameters.ChildrenPaxWeight,
                    FemalePaxWeight = WeightParameters.FemalePaxWeight,
                    InfantPaxWeight = WeightParameters.InfantPaxWeight,
                    MalePaxWeight = WeightParameters.MalePaxWeight,
                    StandardLuggagePaxWeight =WeightParameters.StandardLuggagePaxWeight
                },
                DryArmValue = DryArmValue,
                ATCField18 = ATCField18
            };

            // Each compartment is rebuilt as a new object with the source's id and the aircraft
            // unit; the constructor's pax list is already empty here.
            clonedConfig._paxCompartments.Clear();
            foreach (var paxcompartment in PaxCompartments)
            {
                // The strategy comes from this configuration's AutoloadPax through the
                // constructor. Setting Priority validates it for that strategy, and the later
                // StationValue assignment replaces Station with a unitless measurement of the same
                // base value and runs the station check.
                var paxCompartmentSpec = new AircraftEditorPaxCompartmentSpecification(paxcompartment.Id, AircraftWeightUnit, AutoloadPax)
                {
                    NumberOfSeats = paxcompartment.NumberOfSeats,
                    Identifier = paxcompartment.Identifier,
                    Station = paxcompartment.Station,
                    Priority = paxcompartment.Priority,
                    StationValue = paxcompartment.Station.BaseValue,
                    IsPriorityVisible = paxcompartment.IsPriorityVisible
                };
                // Added after the collection was assigned, so the copy is subscribed here.
                paxCompartmentSpec.PropertyChanged += clonedConfig.PaxCompartmentChanged;
                clonedConfig.PaxCompartments.Add(paxCompartmentSpec);
            }

            clonedConfig._cargoCompartments.Clear();
            foreach (var cargoCompartment in CargoCompartments)
            {
                var cargoCompartmentSpec = new AircraftEditorCargoCompartmentSpecification(cargoCompartment.Id, AircraftWeightUnit)
                {
                    Station = cargoCompartment.Station,
                    StationValue = cargoCompartment.StationValue,
                    Identifier = cargoCompartment.Identifier,
                    MaxWeight = cargoCompartment.MaxWeight
                };
                cargoCompartmentSpec.PropertyChanged += clonedConfig.CargoCompartmentChanged;
                clonedConfig.CargoCompartments.Add(cargoCompartmentSpec);
            }

            // Removes the eight default crew compartments created by the constructor, so the copy
            // holds only the source's crew entries, in the same order.
            clonedConfig._crewCompartments.Clear();
            foreach (var crewCompartment in CrewCompartments)
            {
                // Default crew compartments store "-", but Identifier reads it as "", so their
                // copies store "" instead; assigning Weight revalidates it on the copy.
                var crewCompartmentSpec = new AircraftEditorCrewCompartmentSpecification(crewCompartment.Id, AircraftWeightUnit)
                {
                    Station = crewCompartment.Station,
                    StationValue = crewCompartment.StationValue,
                    Identifier = crewCompartment.Identifier,
                    Weight = crewCompartment.Weight
                };
                crewCompartmentSpec.PropertyChanged += clonedConfig.CrewCompartmentChanged;
                clonedConfig.CrewCompartments.Add(crewCompartmentSpec);
            }

            return clonedConfig;
        }

    }
}
