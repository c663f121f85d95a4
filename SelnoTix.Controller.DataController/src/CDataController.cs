using ASInterfaces.UserInterfaces;
using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;

namespace SelnoTix.Controller.DataController
{
    /// <summary>
    /// A data controller for one user whose observers subscribe to the events it raises. Its data
    /// is loaded by initialiseData on the calling thread: by the constructor when initialise is
    /// set, else by the subclass once its own fields are ready.
    /// </summary>
    public abstract class CDataController : ASSubject
    {
        protected CDataController(IUser user, bool initialise)
        {
            User = user;
            if (initialise)
            {
                initialiseData();
            }
        }

        public IUser User { get; private set; }

        /// <summary>Loads the controller's data; false when that failed.</summary>
        protected abstract bool initialiseData();
    }
}
