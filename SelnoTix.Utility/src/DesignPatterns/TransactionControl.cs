using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace SelnoTix.Utilities.ASDesignPatterns.TransactionControl
{
    /// <summary>An object whose property changes run in transactions.</summary>
    public interface INotifyPropertyTransactionEnabledObject : INotifyPropertyChanged
    {
        /// <summary>The PropertyChanged delegate, null while nothing listens.</summary>
        PropertyChangedEventHandler GetPropertyEventHandler();

        ITransactionController TransactionController { get; set; }
    }

    /// <summary>Told when a transaction on an object begins and how it ends.</summary>
    public interface ITransactionController
    {
        void BeginTransaction(object source, string name);

        void EndTransaction(object source, string name, bool committed);
    }

    /// <summary>A controller that leaves every transaction to stand alone.</summary>
    public class NoOpTransactionController : ITransactionController
    {
        public void BeginTransaction(object source, string name)
        {
        }

        public void EndTransaction(object source, string name, bool committed)
        {
        }
    }

    /// <summary>
    /// Base of the auto transactions: the values of the watched properties are kept when the
    /// transaction opens; disposing it without Commit writes the changed ones back.
    /// </summary>
    public abstract class ASAutoTransaction : IDisposable
    {
        private readonly INotifyPropertyTransactionEnabledObject m_Source;
        private readonly string m_Name;
        private readonly List<KeyValuePair<PropertyInfo, object>> m_Saved = new List<KeyValuePair<PropertyInfo, object>>();
        private bool m_Committed;
        private bool m_Disposed;

        protected ASAutoTransaction(INotifyPropertyTransactionEnabledObject source, string name, IEnumerable<PropertyInfo> watched)
        {
            m_Source = source;
            m_Name = name;
            foreach (var property in watched)
            {
                try
                {
                    m_Saved.Add(new KeyValuePair<PropertyInfo, object>(property, property.GetValue(source)));
                }
                catch (TargetInvocationException)
                {
                    // A property that cannot be read now is not watched.
                }
            }
            source.TransactionController?.BeginTransaction(source, name);
        }

        protected INotifyPropertyTransactionEnabledObject Source => m_Source;

        public void Commit()
        {
            if (m_Committed || m_Disposed)
            {
                return;
            }
            m_Committed = true;
            OnCommitted();
            m_Source.TransactionController?.EndTransaction(m_Source, m_Name, true);
        }

        protected virtual void OnCommitted()
        {
        }

        /// <summary>Rolls back unless committed.</summary>
        public void Dispose()
        {
            if (m_Disposed)
            {
                return;
            }
            m_Disposed = true;
            if (m_Committed)
            {
                return;
            }
            foreach (var saved in m_Saved)
            {
                if (!Equals(saved.Key.GetValue(m_Source), saved.Value))
                {
                    saved.Key.SetValue(m_Source, saved.Value);
                }
            }
            m_Source.TransactionController?.EndTransaction(m_Source, m_Name, false);
        }

        protected static bool IsWatchable(PropertyInfo property) =>
            property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0
            && property.GetGetMethod() != null && property.GetSetMethod() != null;
    }

    /// <summary>
    /// The change of one property: on Commit the object's PropertyChanged is raised with the
    /// property's name; without Commit the old value is put back.
    /// </summary>
    public class ASPropertyAutoTransaction : ASAutoTransaction
    {
        private readonly string m_PropertyName;

        public ASPropertyAutoTransaction(INotifyPropertyTransactionEnabledObject source, string propertyName)
            : base(source, propertyName, Watched(source, propertyName))
        {
            m_PropertyName = propertyName;
        }

        public static ASPropertyAutoTransaction BeginTransaction(INotifyPropertyTransactionEnabledObject source, string propertyName)
        {
            return new ASPropertyAutoTransaction(source, propertyName);
        }

        protected override void OnCommitted()
        {
            Source.GetPropertyEventHandler()?.Invoke(Source, new PropertyChangedEventArgs(m_PropertyName));
        }

        private static IEnumerable<PropertyInfo> Watched(object source, string propertyName)
        {
            var property = source.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
            return property != null && IsWatchable(property) ? new[] { property } : new PropertyInfo[0];
        }
    }

    /// <summary>
    /// An operation changing many properties of the object: without Commit every public
    /// property it changed gets its old value back.
    /// </summary>
    public class ASAutoOperationTransaction : ASAutoTransaction
    {
        public ASAutoOperationTransaction(INotifyPropertyTransactionEnabledObject source, string description)
            : base(source, description, source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(IsWatchable))
        {
        }
    }
}
