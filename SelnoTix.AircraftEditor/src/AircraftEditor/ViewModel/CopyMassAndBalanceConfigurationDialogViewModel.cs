/*
 * Drives a dialog that clones one mass and balance configuration under a new name, either into the
 * aircraft it came from or into another aircraft chosen from AvailableAircraft. The copy command's
 * can-execute check doubles as validation: each time it runs it writes ValidationErrorMessage,
 * checking the name first and then the rules for the chosen target. For the current aircraft the
 * clone is only handed to OnConfigurationCopied subscribers, who must apply it. For another
 * aircraft this class edits that aircraft's configuration list itself and saves it. In both cases
 * maxConfigurations decides whether a copy must replace an existing entry instead of adding one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.AircraftEditor;
using SelnoTix.UIInfrastructure.ViewModels;
using GalaSoft.MvvmLight.Command;

namespace AircraftEditor.ViewModel
{
    public class CopyMassAndBalanceConfigurationDialogViewModel : ASViewModelBase
    {
        /// <summary>
        /// Cap on configurations per aircraft; a list whose Count equals it is full, so a copy into
        /// it must replace an existing entry.
        /// </summary>
        private readonly int maxConfigurations;
        /// <summary>
        /// Source configuration. Every copy is made by Clone with a fresh id and the chosen name,
        /// and its Name seeds NewConfigurationName.
        /// </summary>
        private readonly AircraftEditorConfiguration configuration;
        public RelayCommand CopyConfigurationCommand { get; }
        public RelayCommand CancelCopyConfigurationCommand { get; }

        public event ConfigurationCopiedEventHandler OnConfigurationCopied;
        public event ConfigurationCopiedToAircraftEventHandler OnConfigurationCopiedToAircraft;
        public event ConfigurationCopyCancelledEventHandler OnConfigurationCopyCancelled;

        private string newConfigurationName;
        public string NewConfigurationName
        {
            get => newConfigurationName;
            set
            {
                // Trimming makes an all-space entry empty, so the IsNullOrEmpty check rejects it,
                // and the 20-character limit then applies to the trimmed text; null passes through
                // as null.
                newConfigurationName = value?.Trim();
                RaisePropertyChanged(nameof(NewConfigurationName));
            }
        }

        private string validationErrorMessage;
        public string ValidationErrorMessage
        {
            get => validationErrorMessage;
            set
            {
                validationErrorMessage = value;
                RaisePropertyChanged(nameof(ValidationErrorMessage));
            }
        }

        public IReadOnlyList<AircraftEditorAircraftData> AvailableAircraft { get; }

        private IReadOnlyList<AircraftEditorConfiguration> otherAircraftConfigurations;

        public IReadOnlyList<AircraftEditorConfiguration> OtherAircraftConfigurations
        {
            get => otherAircraftConfigurations;
            private set
            {
                otherAircraftConfigurations = value;
                RaisePropertyChanged(nameof(OtherAircraftConfigurations));
            }
        }

        private AircraftEditorAircraftData selectedAircraftToCopyTo;
        public AircraftEditorAircraftData SelectedAircraftToCopyTo
        {
            get => selectedAircraftToCopyTo;
            set
            {
                selectedAircraftToCopyTo = value;
                // Picking a target loads its configuration list and recomputes whether that list
                // is full. With a null list the comparison null == max is false, so no replacement
                // is demanded.
                if (selectedAircraftToCopyTo != null)
                {
                    OtherAircraftConfigurations = selectedAircraftToCopyTo.Type?.ConfigurationList.Configurations;
                    ShouldReplaceAnExistingConfigurationOnOtherAircraft = OtherAircraftConfigurations?.Count == this.maxConfigurations;
                }
                else
                {
                    otherAircraftConfigurations = null;
                    ShouldReplaceAnExistingConfigurationOnOtherAircraft = false;
                }
               
                RaisePropertyChanged(nameof(SelectedAircraftToCopyTo));
            }
        }

        private bool shouldReplaceAnExistingConfigurationOnOtherAircraft;
        public bool ShouldReplaceAnExistingConfigurationOnOtherAircraft
        {
            get => shouldReplaceAnExistingConfigurationOnOtherAircraft;
            set
            {
                shouldReplaceAnExistingConfigurationOnOtherAircraft = value;
                RaisePropertyChanged(nameof(ShouldReplaceAnExistingConfigurationOnOtherAircraft));
            }
        }

        private AircraftEditorConfiguration otherAircraftConfigurationToReplace;
        public AircraftEditorConfiguration OtherAircraftConfigurationToReplace
        {
            get => otherAircraftConfigurationToReplace;
            set
            {
                otherAircraftConfigurationToReplace = value;
                RaisePropertyChanged(nameof(OtherAircraftConfigurationToReplace));
            }
        }

        public IReadOnlyList<AircraftEditorConfiguration> Configurations { get; }
        public bool ShouldReplaceAnExistingConfiguration { get; }

        private bool copyToAnotherAircraft;
        public bool CopyToAnotherAircraft
        {
            get => copyToAnotherAircraft;
            set
            {
                copyToAnotherAircraft = value;
                RaisePropertyChanged(nameof(CopyToAnotherAircraft));
            }
        }

        private AircraftEditorConfiguration configurationToReplace;
        public AircraftEditorConfiguration ConfigurationToReplace
        {
            get => configurationToReplace;
            set
            {
                configurationToReplace = value;
                RaisePropertyChanged(nameof(ConfigurationToReplace));
            }
        }

        public string InformationLabel { get; }

        public CopyMassAndBalanceConfigurationDialogViewModel(IReadOnlyList<AircraftEditorConfiguration> configurations,
                                                              IReadOnlyList<AircraftEditorAircraftData> availableAircraft, 
                                                              int maxConfigurations, 
                                                              AircraftEditorConfiguration configuration)
        {
            this.maxConfigurations = maxConfigurations;
            this.configuration = configuration;
            CopyConfigurationCommand = new RelayCommand(CopyConfiguration, CopyConfiguration_CanExecute);
            CancelCopyConfigurationCommand = new RelayCommand(CancelCopy, CancelCopy_CanExecute);

            Configurations = configurations;
            // Fixed at construction: the current aircraft's list is not reread, so this stays what
            // it was when the dialog opened.
            ShouldReplaceAnExistingConfiguration = configurations.Count == this.maxConfigurations;
            InformationLabel = "You are making a copy of " + this.configuration.Name;
            // Starts as the source's own name, which CanCopyToCurrentAircraft rejects, so a
            // same-aircraft copy needs a new name before it can run.
            NewConfigurationName = this.configuration.Name;
            AvailableAircraft = availableAircraft;
        }

        private void CopyConfiguration()
        {
            if (CopyToAnotherAircraft)
            {
                CopyConfigurationToAnotherAircraft();
            }
            else
            {
                CopyConfigurationToCurrentAircraft();
            }
        }

        private void CopyConfigurationToAnotherAircraft()
        {
            // Repeats the can-execute rule that a full target needs a replacement choice. It also
            // relies on that check having ensured OtherAircraftConfigurations is not null.
            if (OtherAircraftConfigurations.Count == maxConfigurations && OtherAircraftConfigurationToReplace == null)
            {
                return;
            }

            // New ids follow the highest existing one: ids 1, 2 and 5 give 6, and an empty list
            // gives 1.
            int newConfigurationId = OtherAircraftConfigurations.Any() ? OtherAircraftConfigurations.Select(c => c.Id).Max() + 1 : 1;
            // When replacing, the clone takes over the replaced entry's id. The old entry is
            // removed before the clone is added, so the count stays at the maximum.
            if (ShouldReplaceAnExistingConfigurationOnOtherAircraft && OtherAircraftConfigurationToReplace != null)
            {
                newConfigurationId = OtherAircraftConfigurationToReplace.Id;
                SelectedAircraftToCopyTo.Type?.ConfigurationList.Configurations.Remove(OtherAircraftConfigurationToReplace);
            }
            
            var newConfiguration = configuration.Clone(newConfigurationId, NewConfigurationName);
            SelectedAircraftToCopyTo.Type?.ConfigurationList.Configurations.Add(newConfiguration);
            // The whole target aircraft is saved here, so OnConfigurationCopiedToAircraft
            // subscribers receive no data and only learn that the copy happened.
            var aircraftSaver = new AircraftSaver();
            aircraftSaver.SaveAircraft(SelectedAircraftToCopyTo);
            OnConfigurationCopiedToAircraft?.Invoke();
        }
        
        private void CopyConfigurationToCurrentAircraft()
        {
            int newConfigurationId = Configurations.Any() ? Configurations.Select(c => c.Id).Max() + 1 : 1;
            // ShouldReplaceAnExistingConfiguration equals Count == maxConfigurations, and
            // CanCopyToCurrentAircraft refuses a full list with no ConfigurationToReplace. So
            // ConfigurationToReplace is set here whenever the command passed that check.
            if (ShouldReplaceAnExistingConfiguration)
            {
                newConfigurationId = ConfigurationToReplace.Id;
            }

            var newConfiguration = configuration.Clone(newConfigurationId, NewConfigurationName);
            // The list is not changed here. The subscriber gets the clone, whether to replace, and
            // the selected id; that id may be non-null even when IsReplacing is false, so
            // IsReplacing is what decides.
            OnConfigurationCopied?.Invoke(this, new ConfigurationCopiedEventArgs(newConfiguration, ShouldReplaceAnExistingConfiguration, ConfigurationToReplace?.Id));
        }

        /// <summary>
        /// Name checks come first for both targets: empty after trimming, then over 20 characters
        /// (21 fails, 20 passes). Each failing branch sets ValidationErrorMessage before returning
        /// false, and success clears it to null.
        /// </summary>
        private bool CopyConfiguration_CanExecute()
        {
            if (string.IsNullOrEmpty(NewConfigurationName))
            {
                ValidationErrorMessage = "Please enter a configuration name.";
                return false;
            }
            
            if (NewConfigurationName.Length > 20)
            {
                ValidationErrorMessage = "Configuration name exceed max length of 20";
                return false;
            }

            if (CopyToAnotherAircraft)
            {
                return CanCopyToOtherAircraft();
            }

            return CanCopyToCurrentAircraft();
        }

        private bool CanCopyToOtherAircraft()
        {
            // Either null means there is no usable target yet; the list is also null when the
            // chosen aircraft has no Type.
            if (SelectedAircraftToCopyTo == null || OtherAircraftConfigurations == null) 
            {
                ValidationErrorMessage = "Select an aircraft to copy to.";
                return false;
            }

            if (OtherAircraftConfigurations.Count == maxConfigurations && OtherAircraftConfigurationToReplace == null)
            {
                ValidationErrorMessage = "Other aircraft has maximum configurations, select one to replace.";
                return false;
            }

            // Comparisons use string.Equals, which is ordinal and case-sensitive, so Cargo and
            // cargo count as different names. This branch gives a specific message for reusing the
            // replaced entry's name; the next check would reject it anyway, since that entry is in
            // the list.
            if (OtherAircraftConfigurationToReplace != null && string.Equals(OtherAircraftConfigurationToReplace.Name, NewConfigurationName))
            {
                ValidationErrorMessage = "Configuration being replace has same name, please change the name.";
                return false;
            }

            if (otherAircraftConfigurations.Any(x => string.Equals(x.Name, NewConfigurationName)))
            {
                ValidationErrorMessage = $"A configuration named {NewConfigurationName} already exists.";
                return false;
            }

            ValidationErrorMessage = null;
            return true;
        }

        private bool CanCopyToCurrentAircraft()
        {
            if (Configurations.Count == maxConfigurations && ConfigurationToReplace == null)
            {
                ValidationErrorMessage = "Select a configuration to replace.";
                return false;
            }

            // The source name is refused on its own, even when the source is not in
            // Configurations.
            if (string.Equals(configuration.Name, NewConfigurationName))
            {
                ValidationErrorMessage = $"A configuration named {NewConfigurationName} already exists.";
                return false;
            }
            
            if (Configurations.Any(x => string.Equals(x.Name, NewConfigurationName)))
            {
                ValidationErrorMessage = $"A configuration named {NewConfigurationName} already exists.";
                return false;
            }

            ValidationErrorMessage = null;
            return true;
        }
        
        /// <summary>
        /// Cancel is always available.
        /// </summary>
        private bool CancelCopy_CanExecute()
        {
            return true;
        }

        private void CancelCopy()
        {
            OnConfigurationCopyCancelled?.Invoke();
        }

        /// <summary>
        /// Only the same-aircraft copy carries data; the other two events have no arguments.
        /// </summary>
        public delegate void ConfigurationCopiedEventHandler(object sender, ConfigurationCopiedEventArgs args);
        public delegate void ConfigurationCopiedToAircraftEventHandler();
        public delegate void ConfigurationCopyCancelledEventHandler(); 

        /// <summary>
        /// Payload for OnConfigurationCopied. ConfigurationIdToReplace is null when no replacement
        /// entry was selected.
        /// </summary>
        public class ConfigurationCopiedEventArgs
        {
            public AircraftEditorConfiguration NewConfiguration { get; }
            public bool IsReplacing { get; }
            public int? ConfigurationIdToReplace { get; }

            public ConfigurationCopiedEventArgs(AircraftEditorConfiguration newConfiguration, bool isReplacing, int? configurationIdToReplace)
            {
                NewConfiguration = newConfiguration;
                IsReplacing = isReplacing;
                ConfigurationIdToReplace = configurationIdToReplace;
            }
        }
    }
}
