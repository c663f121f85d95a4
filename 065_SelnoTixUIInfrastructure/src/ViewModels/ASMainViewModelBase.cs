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

        public IModule Module { get; private set; }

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
