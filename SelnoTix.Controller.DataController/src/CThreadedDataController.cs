using System;
using System.Threading;
using System.Threading.Tasks;
using ASInterfaces.UserInterfaces;

namespace SelnoTix.Controller.DataController
{
    /// <summary>
    /// A data controller for one user whose data is loaded by initialiseData, on a worker thread
    /// when asyncInit is set. BeforeInitialization runs first, on the constructing thread.
    /// </summary>
    public abstract class CThreadedDataController
    {
        private readonly object m_InitLock = new object();
        private Task<bool> m_Initialization;

        public IUser User { get; private set; }

        /// <summary>
        /// When set, a call to Initialize while another thread is loading returns that load
        /// instead of starting a second one.
        /// </summary>
        public bool MultipleThreadsIgnorationAllowed { get; private set; }

        protected CThreadedDataController(IUser user, bool multipleThreadsIgnorationAllowed, bool asyncInit)
        {
            User = user;
            MultipleThreadsIgnorationAllowed = multipleThreadsIgnorationAllowed;
            BeforeInitialization();
            if (asyncInit)
            {
                Initialize();
            }
            else
            {
                Initialize().Wait();
            }
        }

        /// <summary>True once the data have been loaded successfully.</summary>
        public bool IsInitialized => m_Initialization != null && m_Initialization.IsCompleted
                                     && m_Initialization.Status == TaskStatus.RanToCompletion && m_Initialization.Result;

        /// <summary>Waits for the running load and tells whether it succeeded.</summary>
        public bool WaitForInitialization()
        {
            return m_Initialization.Result;
        }

        public Task<bool> Initialize()
        {
            lock (m_InitLock)
            {
                if (MultipleThreadsIgnorationAllowed && m_Initialization != null && !m_Initialization.IsCompleted)
                {
                    return m_Initialization;
                }
                var previous = m_Initialization;
                m_Initialization = Task.Run(() =>
                {
                    previous?.Wait();
                    return initialiseData();
                });
                return m_Initialization;
            }
        }

        protected virtual void BeforeInitialization()
        {
        }

        protected abstract bool initialiseData();
    }
}
