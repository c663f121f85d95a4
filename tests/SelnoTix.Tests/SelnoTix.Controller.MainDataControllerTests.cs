/*
 * Checks that the main data controller is one shared instance that finishes initializing, and that
 * an observer's subscription can be disposed twice without throwing.
 */
using System;
using SelnoTix.Controller.MainDataController;
using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;
using Xunit;

namespace SelnoTix.Tests
{
    public class MainDataControllerTests
    {
        private class Observer : IObserver
        {
            /// <summary>
            /// Accepts every event; the test needs a subscriber, not any reaction to events.
            /// </summary>
            public bool Update(ISubject source, IEvent raisedEvent, EventArgs args = null) => true;
        }

        [Fact]
        public void ObserverSubscribesToTheSingletonAndUnsubscribes()
        {
            Assert.Same(MainDataController.Instance, MainDataController.Instance);
            Assert.True(MainDataController.Instance.WaitForInitialization());
            var subscription = MainDataController.Instance.Subscribe(new Observer());
            subscription.Dispose();
            subscription.Dispose();
        }
    }
}
