using GalaSoft.MvvmLight;

namespace SelnoTix.UIInfrastructure.ViewModels
{
    /// <summary>
    /// Base of every view model of the shell and its modules: property-changed notification and
    /// Set(...) come from MvvmLight's ViewModelBase.
    /// </summary>
    public abstract class ASViewModelBase : ViewModelBase
    {
        /// <summary>
        /// Called by the shell when the tab that shows this view model is closed.
        /// </summary>
        public virtual void OnClose()
        {
        }

        /// <summary>
        /// Asked by the shell before a tab closes; false keeps it open.
        /// </summary>
        public virtual bool PreviewClose()
        {
            return true;
        }

        /// <summary>
        /// Called by the window that shows this view model when it is about to close.
        /// </summary>
        public virtual void OnClosing()
        {
        }
    }
}
