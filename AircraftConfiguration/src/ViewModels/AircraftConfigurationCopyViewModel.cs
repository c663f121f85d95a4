/*
 * Holds the state of the copy-aircraft dialog for binding: the visibility flag, the aircraft
 * directory, the source name and the new name, each of which raises a change notification when
 * set. The copy action is not built here; callers assign CopyCommand. The cancel command is
 * created on its first read and stays cached after that. Cancelling clears both names and hides
 * the dialog, and it leaves the directory unchanged.
 */
using SelnoTix.UIInfrastructure.ViewModels;
using GalaSoft.MvvmLight.Command;

namespace AircraftConfiguration.ViewModels
{
    public class AircraftConfigurationCopyViewModel:ASViewModelBase
    {
        private bool m_show;
        private RelayCommand m_cancelCommand;
        private RelayCommand m_CopyCommand;
        private string m_AircraftDirectory;
        private string m_OriginalAircraftName;
        private string m_NewAircraftName;

        public AircraftConfigurationCopyViewModel()
        {
            Initialize();
        }

        private void Initialize()
        {
        }

        public bool Show
        {
            get { return m_show; }
            set
            {
                m_show = value;
                base.RaisePropertyChanged(() => Show);
            }
        }


        public string AircraftDirectory
        {
            get { return m_AircraftDirectory; }
            set
            {
                m_AircraftDirectory = value;
                base.RaisePropertyChanged(() => AircraftDirectory);
            }
        }

        public string OriginalAircraftName
        {
            get { return m_OriginalAircraftName; }
            set
            {
                m_OriginalAircraftName = value;
                base.RaisePropertyChanged(() => OriginalAircraftName);
            }
        }

        public string NewAircraftName
        {
            get { return m_NewAircraftName; }
            set
            {
                m_NewAircraftName = value;
                base.RaisePropertyChanged(() => NewAircraftName);
            }
        }

        

        /// <summary>
        /// This property has no default value, so it stays null until a caller assigns a command;
        /// assigning one notifies the binding.
        /// </summary>
        public RelayCommand CopyCommand
        {
            get { return m_CopyCommand; }
            set
            {
                m_CopyCommand = value;
                base.RaisePropertyChanged(() => CopyCommand);
            }
        }


        public RelayCommand CancelCommand
        {
            get
            {
                // The command is created only on the first read and the same instance is returned
                // afterwards; CanCancel always returns true, so cancel is always enabled.
                return m_cancelCommand ?? (m_cancelCommand = new RelayCommand(() =>
                {
                    ResetOptions();
                    Show = false;                    
                }, () => CanCancel(  )));
            }
        }
        
        private bool CanCancel(  )
        {
            return true;
        }

        private void ResetOptions()
        {
            // Clearing goes through the setters, so the bound fields are notified;
            // AircraftDirectory keeps its value for the next time the dialog opens.
            OriginalAircraftName = null;
            NewAircraftName      = null;
        }
    }
}
