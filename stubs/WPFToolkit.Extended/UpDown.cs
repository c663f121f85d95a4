// Stands in for the Extended WPF Toolkit's IntegerUpDown and DoubleUpDown (Microsoft.Windows.Controls):
// a number box whose Value the Up and Down keys or the mouse wheel step by Increment, between Minimum
// and Maximum.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Microsoft.Windows.Controls
{
    /// <summary>
    /// A TextBox itself in this stub, with no spinner buttons, so only the Up and Down keys and the
    /// mouse wheel step the value; the toolkit's control also shows spin buttons from its template.
    /// </summary>
    public abstract class UpDownBase<T> : TextBox where T : struct, IComparable<T>
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(T?), typeof(UpDownBase<T>),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (d, e) => ((UpDownBase<T>)d).OnValueChanged((T?)e.OldValue, (T?)e.NewValue),
                (d, v) => ((UpDownBase<T>)d).Clamp((T?)v)));

        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
            "Minimum", typeof(T?), typeof(UpDownBase<T>), new PropertyMetadata(null));

        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
            "Maximum", typeof(T?), typeof(UpDownBase<T>), new PropertyMetadata(null));

        private bool m_Showing;

        /// <summary>
        /// A plain event in this stub, whereas the toolkit raises ValueChanged as a bubbling routed
        /// event, so a handler attached on a parent element never runs here.
        /// </summary>
        public event RoutedPropertyChangedEventHandler<object> ValueChanged;

        public T? Value
        {
            get { return (T?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public T? Minimum
        {
            get { return (T?)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public T? Maximum
        {
            get { return (T?)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        protected abstract T Step(T value, bool up);

        protected abstract bool TryParse(string text, out T value);

        private T? Clamp(T? value)
        {
            if (value == null) return null;
            T result = value.Value;
            if (Minimum.HasValue && result.CompareTo(Minimum.Value) < 0) result = Minimum.Value;
            if (Maximum.HasValue && result.CompareTo(Maximum.Value) > 0) result = Maximum.Value;
            return result;
        }

        private void OnValueChanged(T? oldValue, T? newValue)
        {
            ShowValue();
            ValueChanged?.Invoke(this, new RoutedPropertyChangedEventArgs<object>(oldValue, newValue));
        }

        private void ShowValue()
        {
            m_Showing = true;
            // The value is shown with no format string, in the current culture; the toolkit's
            // FormatString property does not exist in this stub.
            Text = Value.HasValue ? string.Format(CultureInfo.CurrentCulture, "{0}", Value.Value) : string.Empty;
            m_Showing = false;
        }

        /// <summary>Takes the typed text as the value; text that is no number brings the value back.</summary>
        private void CommitText()
        {
            if (m_Showing) return;
            if (string.IsNullOrWhiteSpace(Text)) Value = null;
            else if (TryParse(Text, out T parsed)) Value = parsed;
            ShowValue();
        }

        private void StepValue(bool up)
        {
            CommitText();
            Value = Value.HasValue ? Step(Value.Value, up) : (Minimum ?? default(T));
            SelectAll();
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Up || e.Key == Key.Down)
            {
                StepValue(e.Key == Key.Up);
                e.Handled = true;
            }
            else if (e.Key == Key.Enter)
                CommitText();
            base.OnPreviewKeyDown(e);
        }

        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            base.OnMouseWheel(e);
            if (!IsKeyboardFocusWithin) return;
            StepValue(e.Delta > 0);
            e.Handled = true;
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnLostKeyboardFocus(e);
            CommitText();
        }
    }

    public class IntegerUpDown : UpDownBase<int>
    {
        public static readonly DependencyProperty IncrementProperty = DependencyProperty.Register(
            "Increment", typeof(int), typeof(IntegerUpDown), new PropertyMetadata(1));

        public int Increment
        {
            get { return (int)GetValue(IncrementProperty); }
            set { SetValue(IncrementProperty, value); }
        }

        protected override int Step(int value, bool up)
        {
            return up ? value + Increment : value - Increment;
        }

        protected override bool TryParse(string text, out int value)
        {
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.CurrentCulture, out value);
        }
    }

    public class DoubleUpDown : UpDownBase<double>
    {
        public static readonly DependencyProperty IncrementProperty = DependencyProperty.Register(
            "Increment", typeof(double), typeof(DoubleUpDown), new PropertyMetadata(1.0));

        public double Increment
        {
            get { return (double)GetValue(IncrementProperty); }
            set { SetValue(IncrementProperty, value); }
        }

        protected override double Step(double value, bool up)
        {
            return up ? value + Increment : value - Increment;
        }

        protected override bool TryParse(string text, out double value)
        {
            return double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out value);
        }
    }
}
