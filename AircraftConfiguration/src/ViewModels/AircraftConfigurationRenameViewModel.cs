/*
 * Holds the state of a rename dialog. An owner fills AircraftDirectory, OriginalAircraftName and
 * RenameCommand and sets Show to true, as AircraftConfigurationViewModel does. The owner's command
 * then reads NewAircraftName back from here. Every property setter raises a change notification so
 * the bound view follows.
 */
using GalaSoft.MvvmLight;

namespace AircraftConfiguration.ViewModels
{
    public class AircraftConfigurationRenameViewModel : SelnoTix.UIInfrastructure.ViewModels.ASViewModelBase
    {
        #region members

        /// <summary>
        /// Backs Show. It starts false and is set true by the owner and false by Cancel or by the
        /// owner's rename handler.
        /// </summary>
        private bool m_show;
        private GalaSoft.MvvmLight.Command.RelayCommand m_CancelCommand;
        private GalaSoft.MvvmLight.Command.RelayCommand m_RenameCommand;
        private string m_AircraftDirectory;
        private string m_OriginalAircraftName;
        private string m_NewAircraftName;

        #endregion

        #region constructor

        public AircraftConfigurationRenameViewModel()
        {
            Initialize();
        }

        #endregion

        #region private methods

        private void Initialize()
        {

        }

        #endregion

        #region properties

        /// <summary>
        /// The visibility flag the dialog binds to.
        /// </summary>
        public bool Show
        {
            get
            {
                return m_show;
            }

            set
            {
                m_show = value;
                this.RaisePropertyChanged<bool>(() => this.Show);
            }
        }

        #endregion

        public string AircraftDirectory
        {
            get
            {
                return m_AircraftDirectory;
            }

            set
            {
                m_AircraftDirectory = value;
                this.RaisePropertyChanged<string>(() => this.AircraftDirectory);
            }
        }

        public string OriginalAircraftName
        {
            get
            {
                return m_OriginalAircraftName;
            }

            set
            {
                m_OriginalAircraftName = value;
                this.RaisePropertyChanged<string>(() => this.OriginalAircraftName);
            }
        }

        /// <summary>
        /// Text the user types. A null or empty value keeps the owner's rename command disabled.
        /// </summary>
        public string NewAircraftName
        {
            get
            {
                return m_NewAircraftName;
            }

            set
            {
                m_NewAircraftName = value;
                this.RaisePropertyChanged<string>(() => this.NewAircraftName);
            }
        }

        /// <summary>
        /// Supplied by the owner, not created here. This class only stores it and notifies the view
        /// when it is replaced.
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand RenameCommand
        {
            get { return m_RenameCommand; }
            set
            {
                m_RenameCommand = value;
                RaisePropertyChanged(() => RenameCommand);
            }
        }

        /// <summary>
        /// Created on first read and reused afterwards. Executing it clears both names and then
        /// hides the dialog, so a dialog reopened on this instance starts without old text.
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand CancelCommand
        {
            get
            {
                if (m_CancelCommand == null)
                {
                    m_CancelCommand = new GalaSoft.MvvmLight.Command.RelayCommand(() =>
                    {
                        ResetOptions();
                        Show = false;
                    },

                   () => CanCancel() );
                }
                return m_CancelCommand;
            }
        }

        #region private functions

        /// <summary>
        /// The cancel command is therefore always enabled.
        /// </summary>
        private bool CanCancel()
        {
            return true;
        }


        /// <summary>
        /// Clears only the names. AircraftDirectory and RenameCommand keep their values.
        /// </summary>
        private void ResetOptions()
        {
            OriginalAircraftName = null;
            NewAircraftName = null;
        }

        #endregion

    }
}
