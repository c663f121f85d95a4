using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;

namespace CErrorController
{
    /// <summary>
    /// Collects the messages the views show in their banners, each under the scope (flight,
    /// aircraft, layout) it was sent for, and tells its observers when they change.
    /// </summary>
    public sealed class CInfoErrorController : ASSubject
    {
        public enum ErrorLevel
        {
            Debug,
            Info,
            INFO = Info,
            Information = Info,
            INFORMATION = Info,
            Warning,
            WARNING = Warning,
            WARN = Warning,
            ALERT,
            Error,
            ERROR = Error,
            ErrorHigh,
            ErrorStop,
            ErrorCritical
        }

        public sealed class InfoMessage
        {
            internal InfoMessage(ErrorLevel level, string text, Guid? scopeId)
            {
                Id = Guid.NewGuid();
                Level = level;
                Text = text;
                ScopeId = scopeId;
            }

            public Guid Id { get; }
            public ErrorLevel Level { get; }
            public string Text { get; }
            public Guid? ScopeId { get; }
        }

        /// <summary>Raised for every message sent or removed.</summary>
        public static readonly IEvent MessagesChanged = new ASEvent("CInfoErrorController::MessagesChanged");

        /// <summary>Raised when a message of level ErrorCritical is sent.</summary>
        public static readonly IEvent CriticalExceptionoccurred = new ASEvent("CInfoErrorController::CriticalExceptionoccurred");

        private static readonly Lazy<CInfoErrorController> s_Instance = new Lazy<CInfoErrorController>(() => new CInfoErrorController());

        private readonly List<InfoMessage> m_Messages = new List<InfoMessage>();

        private CInfoErrorController()
        {
            RegisterEvent(MessagesChanged);
            RegisterEvent(CriticalExceptionoccurred);
        }

        public static CInfoErrorController Instance => s_Instance.Value;

        /// <summary>The messages of one scope (all unscoped ones for null), oldest first.</summary>
        public IList<InfoMessage> GetMessages(Guid? scopeId)
        {
            lock (m_Messages)
            {
                return m_Messages.Where(m => m.ScopeId == scopeId).ToList();
            }
        }

        /// <summary>Sends the message and returns its id, by which RemoveNotification takes it back.</summary>
        public Guid SendMessage(ErrorLevel level, string message, Guid? scopeId = null)
        {
            var infoMessage = new InfoMessage(level, message, scopeId);
            lock (m_Messages)
            {
                m_Messages.Add(infoMessage);
            }
            NotifyObservers(MessagesChanged, EventArgs.Empty);
            if (level == ErrorLevel.ErrorCritical)
            {
                NotifyObservers(CriticalExceptionoccurred, EventArgs.Empty);
            }
            return infoMessage.Id;
        }

        /// <summary>A scope given as text is the Guid it spells; anything else sends unscoped.</summary>
        public Guid SendMessage(ErrorLevel level, string message, string scopeId)
        {
            return SendMessage(level, message, Guid.TryParse(scopeId, out var id) ? id : (Guid?)null);
        }

        public void RemoveNotification(Guid messageId)
        {
            int removed;
            lock (m_Messages)
            {
                removed = m_Messages.RemoveAll(m => m.Id == messageId);
            }
            if (removed > 0)
            {
                NotifyObservers(MessagesChanged, EventArgs.Empty);
            }
        }
    }
}
