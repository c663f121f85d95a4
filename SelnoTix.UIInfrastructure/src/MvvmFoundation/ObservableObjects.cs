using System;
using System.Linq.Expressions;
using GalaSoft.MvvmLight;

namespace MvvmFoundation
{
    /// <summary>
    /// Property-changed notification (RaisePropertyChanged, Set) for models and view models.
    /// </summary>
    public abstract class NotifyPropertyChanged : ObservableObject
    {
    }

    /// <summary>
    /// An observable model that knows whether it was edited: a Set that changes a value, or
    /// MakeDirty, marks it dirty; SetReadyForDirt starts the tracking afresh (clean).
    /// </summary>
    public abstract class AbstractObservableObject : NotifyPropertyChanged
    {
        protected bool _isDirty;

        public virtual bool IsDirty()
        {
            return _isDirty;
        }

        public void MakeDirty()
        {
            _isDirty = true;
        }

        public void SetReadyForDirt()
        {
            _isDirty = false;
        }

        protected new bool Set<T>(Expression<Func<T>> propertyExpression, ref T field, T newValue)
        {
            if (!base.Set(propertyExpression, ref field, newValue))
            {
                return false;
            }
            MakeDirty();
            return true;
        }
    }
}
