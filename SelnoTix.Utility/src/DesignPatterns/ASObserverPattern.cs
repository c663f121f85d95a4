using System;
using System.Collections.Generic;
using System.Linq;

namespace SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern
{
    /// <summary>An event a subject raises; subjects hold them as static fields.</summary>
    public interface IEvent
    {
        string Name { get; }
    }

    public class ASEvent : IEvent
    {
        public ASEvent(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public override string ToString() => Name;
    }

    public interface IObserver
    {
        /// <summary>Called by the subject for each event the observer is subscribed to.</summary>
        bool Update(ISubject source, IEvent raisedEvent, EventArgs args = null);
    }

    public interface ISubject
    {
        /// <summary>
        /// Subscribes the observer to one event, or to every event of the subject when
        /// allEvents is set or no event is given.
        /// </summary>
        void Subscribe(IObserver observer, IEvent raisedEvent = null, bool allEvents = false);

        /// <summary>Ends the subscription to one event, or to all of them when none is given.</summary>
        void Unsubscribe(IObserver observer, IEvent raisedEvent = null);

        void NotifyObservers(IEvent raisedEvent, EventArgs args);
    }

    /// <summary>
    /// A subject keeping, per registered event, the observers to tell, plus the observers of all
    /// its events.
    /// </summary>
    public class ASSubject : ISubject
    {
        private readonly object m_Lock = new object();
        private readonly Dictionary<IEvent, List<IObserver>> m_Observers = new Dictionary<IEvent, List<IObserver>>();
        private readonly List<IObserver> m_AllEventsObservers = new List<IObserver>();

        protected void RegisterEvent(IEvent raisedEvent)
        {
            lock (m_Lock)
            {
                if (!m_Observers.ContainsKey(raisedEvent))
                {
                    m_Observers.Add(raisedEvent, new List<IObserver>());
                }
            }
        }

        public void Subscribe(IObserver observer, IEvent raisedEvent = null, bool allEvents = false)
        {
            lock (m_Lock)
            {
                if (allEvents || raisedEvent == null)
                {
                    if (!m_AllEventsObservers.Contains(observer))
                    {
                        m_AllEventsObservers.Add(observer);
                    }
                    return;
                }
                RegisterEvent(raisedEvent);
                if (!m_Observers[raisedEvent].Contains(observer))
                {
                    m_Observers[raisedEvent].Add(observer);
                }
            }
        }

        public void Unsubscribe(IObserver observer, IEvent raisedEvent = null)
        {
            lock (m_Lock)
            {
                if (raisedEvent == null)
                {
                    m_AllEventsObservers.Remove(observer);
                    foreach (var observers in m_Observers.Values)
                    {
                        observers.Remove(observer);
                    }
                }
                else if (m_Observers.TryGetValue(raisedEvent, out var observers))
                {
                    observers.Remove(observer);
                }
            }
        }

        /// <summary>Tells each observer of the event (and of all events) once, outside the lock.</summary>
        public void NotifyObservers(IEvent raisedEvent, EventArgs args)
        {
            List<IObserver> observers;
            lock (m_Lock)
            {
                observers = m_AllEventsObservers.ToList();
                if (m_Observers.TryGetValue(raisedEvent, out var eventObservers))
                {
                    observers.AddRange(eventObservers.Where(o => !observers.Contains(o)));
                }
            }
            foreach (var observer in observers)
            {
                observer.Update(this, raisedEvent, args);
            }
        }
    }

    public class ASProgressEventArgs : EventArgs
    {
        public ASProgressEventArgs(int progress)
        {
            Progress = progress;
        }

        /// <summary>Percent done.</summary>
        public int Progress { get; }
    }

    public delegate void ProgressEventHandler(object sender, ASProgressEventArgs e);
}
