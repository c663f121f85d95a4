using System;
using ASInterfaces.UserInterfaces;
using SelnoTix.UIInfrastructure.Interfaces;

namespace SelnoTix.UIInfrastructure.ViewModels
{
    /// <summary>
    /// View model of a module's main view: it knows its module, and the shell's Save, Save As,
    /// Export As and Share buttons act on it. By default none of them is offered.
    /// </summary>
    public abstract class ASMainViewModelBase : ASViewModelBase
    {
        protected ASMainViewModelBase(IModule module)
        {
            Module = module;
        }

        private string m_Title;

        /// <summary>
        /// Tell the shell to ask CanSave, CanSaveAs, CanExportAs or CanShare again.
        /// </summary>
        public event EventHandler CanSaveChanged;

        public event EventHandler CanSaveAsChanged;

        public event EventHandler CanExportAsChanged;

        public event EventHandler CanShareChanged;

        public IModule Module { get; private set; }

        /// <summary>
        /// The user of a user-dependent module; null for other modules.
        /// </summary>
        public IUser AssociatedUser
        {
            get { return (Module as IUserDependentModule)?.AssociatedUser; }
        }

        /// <summary>
        /// The title of the module's tab.
        /// </summary>
        public string Title
        {
            get { return m_Title; }
            set { Set(() => Title, ref m_Title, value); }
        }

        public virtual bool IsDispatchedFlightModule
        {
            get { return false; }
        }

        public virtual void Save()
        {
        }

        public virtual void SaveAs()
        {
        }

        public virtual void ExportAs()
        {
        }

        public virtual void Share()
        {
        }

        public virtual bool CanSave()
        {
            return false;
        }

        public virtual bool CanSaveAs()
        {
            return false;
        }

        public virtual bool CanExportAs()
        {
            return false;
        }

        public virtual bool CanShare()
        {
            return false;
        }
    }
}
