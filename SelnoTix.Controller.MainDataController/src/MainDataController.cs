/*
 * Provides one lazily created data controller that observers can subscribe to, and each observer
 * leaves by disposing the handle it gets back. Subscribe uses the list created in the
 * BeforeInitialization override, so that override must have run before anyone subscribes.
 * initialiseData loads nothing and reports success.
 */
using SelnoTix.Controller.DataController;
using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;
using ASInterfaces.UserInterfaces;
using System;
using System.Collections.Generic;

namespace SelnoTix.Controller.MainDataController
{
    public sealed class MainDataController : CThreadedDataController
    {
        List<IObserver> observers;

        /// <summary>
        /// Lazy's default mode is thread-safe, so concurrent first reads of Instance build only one
        /// controller, created with no user or version string and asynchronous initialisation.
        /// </summary>
        private static readonly Lazy<MainDataController> _lazyInstance = new Lazy<MainDataController>(() => new MainDataController(null, null, true));

        private MainDataController(IUser user, string pps8programversion, bool asyncInit) : base(user, multipleThreadsIgnorationAllowed: true, asyncInit: asyncInit)
        { }

        public static MainDataController Instance => _lazyInstance.Value;

        public IDisposable Subscribe(IObserver observer)
        {
            // A repeat subscription adds nothing, but each call still returns a new handle, and
            // disposing any of them removes the observer.
            if (!observers.Contains(observer))
            {
                observers.Add(observer);
            }

            return new Unsubscriber(observers, observer);
        }

        protected override void BeforeInitialization()
        {
            observers = new List<IObserver>();
        }

        protected override bool initialiseData()
        {
            return true;
        }

        #region Data Publisher

        /// <summary>
        /// Make the observer unsubribe from the DataController.
        /// </summary>
        private class Unsubscriber : IDisposable
        {
            private List<IObserver> observers;
            private IObserver observer;

            public Unsubscriber(List<IObserver> observers, IObserver observer)
            {
                this.observers = observers;
                this.observer = observer;
            }

            public void Dispose()
            {
                // List.Remove returns false for an absent observer, so a second Dispose changes
                // nothing.
                observers?.Remove(observer);
            }
        }

        #endregion Data Publisher
    }
}
