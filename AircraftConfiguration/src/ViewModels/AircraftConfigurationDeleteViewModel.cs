/*
 * Holds the state of the delete-aircraft dialog for binding: the visibility flag, the aircraft
 * directory and the name of the aircraft to delete, each of which raises a change notification
 * when set. Callers assign the delete action through DeleteCommand. The cancel command is created
 * lazily and cached, and it clears only the aircraft name before hiding the dialog.
 */
using SelnoTix.UIInfrastructure.ViewModels;
using GalaSoft.MvvmLight.Command;

namespace AircraftConfiguration.ViewModels
{
    public class AircraftConfigurationDeleteViewModel:ASViewModelBase
    {
        private bool m_show;
        private RelayCommand m_CancelCommand;
        private RelayCommand m_DeleteCommand;
        private string m_AircraftDirectory;
        private string m_OriginalAircraftName;

        public AircraftConfigurationDeleteViewModel()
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
                base.RaisePropertyChanged(()=>Show);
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

        /// <summary>
        /// This property stays null until a caller assigns a command.
        /// </summary>
        public RelayCommand DeleteCommand
        {
            get { return m_DeleteCommand; }
            set
            {
                m_DeleteCommand = value;
                base.RaisePropertyChanged(() => DeleteCommand);
            }
        }

        public RelayCommand CancelCommand
        {
            get
            {
                // The command is created once and cached; because CanCancel returns true, cancel
                // is always enabled.
                return m_CancelCommand ?? (m_CancelCommand = new RelayCommand(() =>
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
            // Only the name is cleared; AircraftDirectory is kept.
            OriginalAircraftName = null;
        }
    }
}
