/*
 * Backs a rename dialog for one configuration. The entered name is trimmed, the save command's
 * can-execute check validates it and writes ValidationErrorMessage, and saving raises
 * ConfigurationRenamed with only the new name. The caller owns the actual rename: this class
 * changes no configuration, and cancelling just raises ConfigurationRenameCancelled.
 */
using System.Collections.Generic;
using System.Linq;
using SelnoTix.AircraftEditor;
using SelnoTix.UIInfrastructure.ViewModels;
using GalaSoft.MvvmLight.Command;

namespace AircraftEditor.ViewModel
{
    public class RenameMassAndBalanceConfigurationDialogViewModel : ASViewModelBase
    {
        private readonly string currentConfigurationName;
        /// <summary>
        /// Names to avoid; every entry's Name is compared against the new name.
        /// </summary>
        private readonly IReadOnlyList<AircraftEditorConfiguration> configurations;
        public RelayCommand SaveRenameConfigurationCommand { get; }
        public RelayCommand CancelRenameConfigurationCommand { get; }

        private string validationErrorMessage;
        public string ValidationErrorMessage
        {
            get => validationErrorMessage;
            private set
            {
                validationErrorMessage = value;
                RaisePropertyChanged(nameof(ValidationErrorMessage));
            }
        }

        public event ConfigurationRenamedEventHandler ConfigurationRenamed;
        public event ConfigurationRenameCancelledEventHandler ConfigurationRenameCancelled;
        
        private string newConfigurationName;
        public string NewConfigurationName
        {
            get => newConfigurationName;
            set
            {
                // Trimmed so that spaces alone count as empty and the length limit measures the
                // trimmed text.
                newConfigurationName = value?.Trim();
                RaisePropertyChanged(nameof(NewConfigurationName));
            }
        }

        public RenameMassAndBalanceConfigurationDialogViewModel(string currentConfigurationName, IReadOnlyList<AircraftEditorConfiguration> configurations)
        {
            this.currentConfigurationName = currentConfigurationName;
            this.configurations = configurations;
            NewConfigurationName = currentConfigurationName;
            SaveRenameConfigurationCommand = new RelayCommand(SaveRename, SaveRename_CanExecute);
            CancelRenameConfigurationCommand = new RelayCommand(CancelRenameConfiguration, CancelRenameConfiguration_CanExecute);
        }

        private void SaveRename()
        {
            // Does nothing when the name is unchanged, so no event fires even if the command runs
            // without its can-execute check.
            if (string.Equals(currentConfigurationName, NewConfigurationName))
            {
                return;
            }
            
            ConfigurationRenamed?.Invoke(this, new ConfigurationRenamedEventArgs(NewConfigurationName));
        }
        
        /// <summary>
        /// Checks run in order and the first failure sets the message: empty, already used,
        /// unchanged, then longer than 20. If configurations contains the current name, an
        /// unchanged name is reported as already existing, because that check comes first.
        /// string.Equals is ordinal and case-sensitive, so changing only the letter case passes
        /// both name checks.
        /// </summary>
        private bool SaveRename_CanExecute()
        {
            
            if (string.IsNullOrEmpty(NewConfigurationName))
            {
                ValidationErrorMessage = "Please enter a configuration name.";
                return false;
            }

            if (configurations.Any(x => string.Equals(x.Name, NewConfigurationName)))
            {
                ValidationErrorMessage = $"A configuration named {NewConfigurationName} already exists.";
                return false;
            }

            if (string.Equals(currentConfigurationName, NewConfigurationName))
            {
                ValidationErrorMessage = $"Please provide a new name for the configuration.";
                return false;
            }

            // 20 characters pass, 21 fail.
            if (NewConfigurationName.Length > 20)
            {
                ValidationErrorMessage = "Configuration name exceed max length of 20";
                return false;
            }

            ValidationErrorMessage = null;
            return true;
        }

        private void CancelRenameConfiguration()
        {
            ConfigurationRenameCancelled?.Invoke();
        }
        
        private bool CancelRenameConfiguration_CanExecute()
        {
            return true;
        }

        public delegate void ConfigurationRenamedEventHandler(object sender, ConfigurationRenamedEventArgs args);
        public delegate void ConfigurationRenameCancelledEventHandler();

        /// <summary>
        /// Carries the trimmed, validated name to ConfigurationRenamed subscribers.
        /// </summary>
        public class ConfigurationRenamedEventArgs
        {
            public string NewName { get; }

            public ConfigurationRenamedEventArgs(string newName)
            {
                NewName = newName;
            }
        }
    }
}
