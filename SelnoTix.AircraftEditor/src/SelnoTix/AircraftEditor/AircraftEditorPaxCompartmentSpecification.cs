using System;
using System.CodeDom;
using System.Text.RegularExpressions;
using SelnoTix.UIUtilities.AircraftViewer;
using SelnoTix.UIUtilities.AircraftViewer.AircraftData;
using SelnoTix.UIUtilities.AircraftViewer.MassAndBalance;
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.AircraftEditor
{
    /// <summary>
    /// Pax compartment whose Priority and Station rules depend on the current pax load strategy.
    /// </summary>
    public class AircraftEditorPaxCompartmentSpecification : AircraftEditorCompartmentSpecification, IAircraftPaxCompartmentSpecification
    {
        public AircraftEditorPaxCompartmentSpecification(int id, IMassUnit aircraftWeightUnit, AircraftViewerPaxLoadStrategy paxLoadStrategy) : base(id, aircraftWeightUnit)
        {
            PaxLoadStrategy = paxLoadStrategy;
        }

        /// <summary>
        /// Set at construction and by ChangePaxLoadStrategy.
        /// </summary>
        private AircraftViewerPaxLoadStrategy PaxLoadStrategy { get; set; }

        public int NumberOfSeats { get; set; }

        private string _priority;
        private bool _isPriorityVisible;
        // Regular expression used to verify the Pax priority value in the Autoload Pax "Sequential" setting.
        // It must be 0-9 and one or more numbers 0-9 may be specified.
        // when more than one number is specified, they will be used to fill the priority fileds of the pax 
        // compartments in the order they are specified.
        // This will result in one or more queues that will be filled individually
        private static readonly Regex IsNumericRegEx = new Regex("[0-9]");
        // Regular expression used to verify the Pax priority value in the Autoload Pax "EvenlySpread" setting.
        // It must be A-Z and one or more letters A-Z may be specified.
        // when more than one letter is specified, they will be used to fill the priority fileds of the pax 
        // compartments in the order they are specified.
        // This will result in one or more queues that will be filled individually
        private static readonly Regex IsLetterRegEx = new Regex("[A-Z]");
        public String Priority
        {
            get => _priority;
            set
            {
                _priority = value;
                ValidatePriority();
                RaisePropertyChanged("Priority");
            }
        }

        public bool IsPriorityVisible
        {
            get => _isPriorityVisible;
            set
            {
                _isPriorityVisible = value;
                RaisePropertyChanged("IsPriorityVisible");
            }
        }

        public void ChangePaxLoadStrategy(AircraftViewerPaxLoadStrategy paxLoadStrategy)
        {
            PaxLoadStrategy = paxLoadStrategy;
            // Priority visibility and both validations follow the new strategy straight away, so
            // errors that no longer apply are cleared.
            IsPriorityVisible = AircraftViewerPaxCompartmentSpecification.ShouldPaxPriorityBeVisible(PaxLoadStrategy);
            ValidatePriority();
            ValidateStation();
        }

        private void ValidatePriority()
        {
            ClearErrors("Priority");
            // Any other Priority under BestCG passes, since the later checks cover only Sequential
            // and EvenlySpread.
            if (PaxLoadStrategy == AircraftViewerPaxLoadStrategy.BestCG && string.IsNullOrWhiteSpace(Priority))
            {
                //If the strategy is "Best CG" the Priority field can be empty
                return;
            }

            // An empty value can collect both the "empty" message and the format message.
            if ((PaxLoadStrategy == AircraftViewerPaxLoadStrategy.Sequential || PaxLoadStrategy == AircraftViewerPaxLoadStrategy.EvenlySpread) && string.IsNullOrWhiteSpace(Priority))
            {
                AddError("Priority", "Priority is empty. The priority value for a Pax compartment MUST be filled in when using the Autoload Pax setting: \"Sequential\" or \"EvenlySpread\""); 
            }

            //Validate that the content of the field is valid
            if (PaxLoadStrategy == AircraftViewerPaxLoadStrategy.Sequential && !IsNumericRegEx.IsMatch(Priority ?? string.Empty))
            {
                AddError("Priority", "Priority is not a number. The priority value for a Pax compartment MUST be a number (0-9) when using the Autoload Pax setting: \"Sequential\"");
            }

            //Validate that the content of the field is valid
            if (PaxLoadStrategy == AircraftViewerPaxLoadStrategy.EvenlySpread && !IsLetterRegEx.IsMatch(Priority ?? string.Empty))
            {
                AddError("Priority", "Priority is not a letter. The priority value for a Pax compartment MUST be a letter (A-Z) when using the Autoload Pax setting: \"EvenlySpread\"");
            }
        }

        protected override void ValidateStation()
        {
            ClearErrors("StationValue");
            // A station of zero is an error only under BestCG.
            if (PaxLoadStrategy != AircraftViewerPaxLoadStrategy.BestCG)
            {
                return;
            }

            if (StationValue == 0)
            {
                AddError("StationValue", "The arm value cannot be 0, when using the Autoload Pax setting: \"BestCG\"");
            }
        }
    }
}
