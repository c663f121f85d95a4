using System.ComponentModel;

namespace SelnoTix.UIUtilities.AircraftViewer
{
    /// <summary>
    /// A property change that also carries the value before and after, so grids can keep their rows in step.
    /// </summary>
    public class PropertyChangedWithValuesEventArgs : PropertyChangedEventArgs
    {
        public PropertyChangedWithValuesEventArgs(string propertyName, object oldValue, object newValue)
            : base(propertyName)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; }
        public object NewValue { get; }
    }
}
