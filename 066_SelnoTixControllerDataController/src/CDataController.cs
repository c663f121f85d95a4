using ASInterfaces.UserInterfaces;
using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;

namespace SelnoTix.Controller.DataController
{
    /// <summary>
    /// A data controller for one user whose observers subscribe to the events it raises. Unlike
    /// CThreadedDataController it loads nothing on a worker thread, so the flag that lets such
    /// loads be skipped has no effect here.
    /// </summary>
    public abstract class CDataController : ASSubject
    {
        protected CDataController(IUser user, bool multipleThreadsIgnorationAllowed)
        {
            User = user;
        }

        public IUser User { get; private set; }
    }
}
