using SelnoTix.UIInfrastructure.Interfaces;

namespace SelnoTix.UIUtilities.LogIn
{
    /// <summary>
    /// The log-in asked before a user-dependent module opens; Module is the module waiting on it
    /// (none when the log-in is for another job).
    /// </summary>
    public class ModuleLogInViewModel : LogInViewModel
    {
        private IUserDependentModule m_Module;

        public IUserDependentModule Module
        {
            get { return m_Module; }
            set
            {
                m_Module = value;
                RaisePropertyChanged(() => Module);
            }
        }
    }
}
