/*
 * Edits a measurement as text with an optional kg or lb suffix and keeps the committed value in
 * the Value dependency property. Typed input is filtered against Mask, and pasted text is
 * rewritten by OnPaste. Any text change sets requireUpdate, and updateValue commits the edit when
 * the box loses focus or the popup opens. Setting Value runs SelectedValueChanged, which calls
 * RefreshBox. RefreshBox writes the text in the current unit and fills the popup list with the
 * value in the other available units. IsReadOnly swaps the text box for a label that shows the
 * same text.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Globalization;
using SelnoTix.Utility.ASUnits;
using System.Windows.Media;
using System.Windows.Input;
using System.Text.RegularExpressions;
using System.ComponentModel;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.UIUtilities.Common;

namespace SelnoTix.UIUtilities
{
    public partial class ASUnitBox : UserControl
    {
        /// <summary>
        /// Literal ',' and '.' patterns that GetValueBoxText uses to normalise decimal separators.
        /// </summary>
        private static readonly Regex commaRegex = new Regex(Regex.Escape(","));
        private static readonly Regex decimalRegex = new Regex(Regex.Escape("."));

        /// <summary>
        /// requireUpdate means the text was edited since the last commit to Value. It is cleared
        /// after the text has been rewritten from Value, because setting Value rewrites the text
        /// and raises TextChanged again.
        /// </summary>
        private bool requireUpdate = false;
        private bool needsUpdateOnLostFocus = false;
        /// <summary>
        /// One row of the popup list: the value converted into another unit, with that unit's
        /// abbreviation.
        /// </summary>
        private class MeasurementDisplayItem
        {
            public double Value { set; get; }
            public string Abbreviation { set; get; }
        }

        #region Bound Properties

        public static readonly DependencyProperty AvailableUnitsProperty =
            DependencyProperty.Register("AvailableUnits",
                typeof(IEnumerable<IUnit>),
                typeof(ASUnitBox),
                new FrameworkPropertyMetadata(null, AvailableUnitsChanged));

        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register("IsReadOnly",
                typeof(bool),
                typeof(ASUnitBox),
                new FrameworkPropertyMetadata(false, IsReadOnlyChanged));

        public static readonly DependencyProperty IsInputEnabledProperty =
            DependencyProperty.Register("IsInputEnabled",
                typeof(bool),
                typeof(ASUnitBox),
                new FrameworkPropertyMetadata(true, IsInputEnabledChanged));

        public static readonly DependencyProperty DefaultUnitProperty =
            DependencyProperty.Register("DefaultUnit",
                typeof(IUnit),
                typeof(ASUnitBox),
                new FrameworkPropertyMetadata(null, DefaultUnitChanged));

        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value",
                typeof(IMeasurement),
                typeof(ASUnitBox),
                new FrameworkPropertyMetadata(null, SelectedValueChanged));

        public static readonly DependencyProperty IsDropDownOpenProperty =
            DependencyProperty.Register("IsDropDownOpen",
                typeof(bool),
                typeof(ASUnitBox),
                new FrameworkPropertyMetadata(false , OpenStateChanged));

        /// <summary>
        /// Passed to Value.In when displaying, and used by Mask as the number of digits allowed
        /// after the separator. Changing it redraws any value that is set.
        /// </summary>
        public static readonly DependencyProperty NumberOfDecimalsProperty =
            DependencyProperty.Register("NumberOfDecimals",
                typeof(int),
                typeof(ASUnitBox),
                new FrameworkPropertyMetadata(0, NumberOfDecimalsChanged));

        public static readonly DependencyProperty TextBoxBackgroundProperty =
            DependencyProperty.Register("TextBoxBackground",
                typeof(Brush),
                typeof(ASUnitBox),
                new FrameworkPropertyMetadata(Brushes.White, TextBoxBackgroundChanged));

        /// <summary>
        /// Mask reads this to allow a leading '-'.
        /// </summary>
        public static readonly DependencyProperty AllowNegativeValuesProperty =
            DependencyProperty.Register("AllowNegativeValues",
                typeof(bool),
                typeof(ASUnitBox),
                new FrameworkPropertyMetadata(false));

        public bool IsDropDownOpen
        {
            set { this.SetValue(ASUnitBox.IsDropDownOpenProperty, value); }
            get { return (bool)this.GetValue(ASUnitBox.IsDropDownOpenProperty); }
        }

        public IMeasurement Value
        {
            set { this.SetValue(ASUnitBox.ValueProperty, value); }
            get { return (IMeasurement)this.GetValue(ASUnitBox.ValueProperty); }
        }

        public IUnit DefaultUnit
        {
            set { this.SetValue(ASUnitBox.DefaultUnitProperty, value); }
            get { return (IUnit)this.GetValue(ASUnitBox.DefaultUnitProperty); }
        }

        public bool IsInputEnabled
        {
            set { this.SetValue(ASUnitBox.IsInputEnabledProperty, value); }
            get { return (bool)this.GetValue(ASUnitBox.IsInputEnabledProperty); }
        }

        public bool IsReadOnly
        {
            set { this.SetValue(ASUnitBox.IsReadOnlyProperty, value); }
            get { return (bool)this.GetValue(ASUnitBox.IsReadOnlyProperty); }
        }

        public int NumberOfDecimals
        {
            set { this.SetValue(ASUnitBox.NumberOfDecimalsProperty, value); }
            get { return (int)this.GetValue(ASUnitBox.NumberOfDecimalsProperty); }
        }

        public Brush TextBoxBackground
        {
            set { this.SetValue(ASUnitBox.TextBoxBackgroundProperty, value); }
            get { return (Brush)this.GetValue(ASUnitBox.TextBoxBackgroundProperty); }
        }

        public IEnumerable<IUnit> AvailableUnits
        {
            set { this.SetValue(ASUnitBox.AvailableUnitsProperty, value); }
            get { return (IEnumerable<IUnit>)this.GetValue(ASUnitBox.AvailableUnitsProperty); }
        }

        public bool AllowNegativeValues
        {
            set { this.SetValue(ASUnitBox.AllowNegativeValuesProperty, value); }
            get { return (bool)this.GetValue(ASUnitBox.AllowNegativeValuesProperty); }
        }

        /// <summary>
        /// Rebuilt on every read from AllowNegativeValues and NumberOfDecimals. With negatives off
        /// and two decimals it is ^[0-9]*((,|\.)[0-9]{0,2})?((kg?)|l(bs?)?)?$. That accepts "12",
        /// "12,5kg" and "3lbs" and rejects "1.234" and "3kgs". With zero decimals no separator is
        /// allowed. Every prefix of a valid entry also matches, so a valid entry can be typed one
        /// character at a time.
        /// </summary>
        public string Mask => $@"^{(AllowNegativeValues ? "-?" : "")}[0-9]*{(NumberOfDecimals > 0 ? @"((,|\.)[0-9]{0," + NumberOfDecimals + "})?" : "")}((kg?)|l(bs?)?)?$";

        #endregion

        /// <summary>
        /// When IsDropDownOpen turns true, the popup captures the mouse.
        /// </summary>
        public static void OpenStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            ASUnitBox instance = (ASUnitBox)d;           
            if (((bool)args.NewValue))
            {
                instance.popUp.CaptureMouse();
            }
        }

        public ASUnitBox()
        {
            // InitializeComponent creates valueBox, so the paste handler can only be attached
            // after it.
            InitializeComponent();
            DataObject.AddPastingHandler(valueBox, OnPaste);
        }
        #region Event Handlers

        private void ValueBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb == null)
            {
                return;
            }

            // Checks the text as it will be after the input replaces the selection at the caret
            // position.
            string text = tb.Text.Remove(tb.SelectionStart, tb.SelectionLength).Insert(tb.SelectionStart, e.Text);

            // With text "12" and the caret at the end, typing "k" gives the candidate "12k", which
            // matches and is let through. Typing "x" gives "12x", so Handled is set and the
            // character is dropped. Pasted text is reshaped by OnPaste.
            if (!Regex.IsMatch(text, Mask))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Pounds are tested before kilograms. A trailing unit is cut off, the number goes through
        /// DecimalStringSnitizer.FormatDecimalValue, and the unit is re-added as "lbs" or "kg". For
        /// "12 lb" the number part is "12". Assigning DataObject makes the paste use the rewritten
        /// string. Data without Unicode text is left alone.
        /// </summary>
        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            if (e.SourceDataObject.GetDataPresent(DataFormats.UnicodeText, true))
            {
                string text = e.SourceDataObject.GetData(DataFormats.UnicodeText) as string;
                string unitSuffix = "";
                if (IsTextInputInPounds(text))
                {
                    text = StripUnitFromString(text, "l");
                    unitSuffix = "lbs";
                }
                else if (IsTextInputInKilograms(text))
                {
                    text = StripUnitFromString(text, "k");
                    unitSuffix = "kg";
                }

                decimal item = DecimalStringSnitizer.FormatDecimalValue(text);
                string formattedValue = item.ToString() + unitSuffix;

                DataObject dataObject = new DataObject(DataFormats.UnicodeText, formattedValue);
                e.DataObject = dataObject;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Commits pending text before the popup shows, so the conversion list reflects what was
        /// typed.
        /// </summary>
        private void popUp_Opened(object sender, EventArgs e)
        {
            if (requireUpdate)
            {
                updateValue();
            }
        }

        private void valueBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (requireUpdate)
            {
                updateValue();
            }
            else if (needsUpdateOnLostFocus)
            {
                RefreshBox();
                needsUpdateOnLostFocus = false;
            }
        }

        private void valueBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Any text change marks the box as needing a commit; RefreshBox clears the mark after
            // it rewrites the text.
            requireUpdate = true;
            needsUpdateOnLostFocus = false;
        }
        #endregion

        /// <summary>
        /// Only enables or disables the inner text box; the label and popup are untouched.
        /// </summary>
        public static void IsInputEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            ASUnitBox instance = d as ASUnitBox;
            if (instance == null)
                return;

            var toShowSpecialSyntaex = (bool)args.NewValue;

            instance.valueBox.IsEnabled = toShowSpecialSyntaex;
        }

        /// <summary>
        /// Switches which element is visible: valueLabel, which RefreshBox fills with the same
        /// string as the text box, or valueBox itself.
        /// </summary>
        public static void IsReadOnlyChanged(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            ASUnitBox instance = d as ASUnitBox;
            if (instance == null)
                return;

            bool isNowReadyOnly = (bool)args.NewValue;
            if (isNowReadyOnly)
            {
                instance.valueLabel.Visibility = Visibility.Visible;
                instance.valueBox.Visibility = Visibility.Collapsed;
            }
            else
            {
                instance.valueLabel.Visibility = Visibility.Collapsed;
                instance.valueBox.Visibility = Visibility.Visible;
            }
        }

        private static void NumberOfDecimalsChanged(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            ASUnitBox instance = d as ASUnitBox;
            if (instance ==null)
                return;

            if(instance.Value != null)
            {
                instance.RefreshBox();
            }
        }

        private static void TextBoxBackgroundChanged(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            ASUnitBox instance = d as ASUnitBox;
            if (instance == null)
                return;

            instance.valueBox.Background = (Brush)args.NewValue;
        }

        /// <summary>
        /// Tries, in order: a plain number in the current unit, a pound suffix, a kilogram suffix,
        /// then Measurement.TryParse with the current unit's type. An empty box commits zero.
        /// Assigning a changed Value runs RefreshBox through SelectedValueChanged, which rewrites
        /// the text in the display unit.
        /// </summary>
        private void updateValue()
        {
            string userInput = GetValueBoxText();
            if (userInput == "")
                userInput = "0";

            double valueAfterUnitChosen;
            // Invariant culture is used here. GetValueBoxText has already turned commas into
            // points, so "12,5" parses as 12.5, and with a kilogram DefaultUnit it becomes 12.5
            // kg.
            bool couldParseDoubleInDefaultUnit = double.TryParse(userInput, NumberStyles.Any, CultureInfo.InvariantCulture, out valueAfterUnitChosen);
            if (couldParseDoubleInDefaultUnit)
            {
                var chosenUnit = getCurrentlyUsedUnit();
                // Without a unit there is nothing to build the value in, so the text stays pending.
                if (chosenUnit == null)
                    return;
                this.Value = chosenUnit.CreateMeasurement(valueAfterUnitChosen);
                requireUpdate = false;
                return;
            }

            // Suffixed input is built in that unit whatever the display unit is. "3lbs" strips to
            // "3" and becomes 3 pounds, which RefreshBox then shows converted. A number part that
            // won't parse, as in "lb" alone, becomes 0.
            if (IsTextInputInPounds(userInput))
            {
                if (!double.TryParse(StripUnitFromString(userInput, "l"), NumberStyles.Any, CultureInfo.InvariantCulture, out valueAfterUnitChosen))
                    valueAfterUnitChosen = 0.0;
                var chosenUnit = new Pound();
                this.Value = chosenUnit.CreateMeasurement(valueAfterUnitChosen);
                requireUpdate = false;
            }
            else if (IsTextInputInKilograms(userInput))
            {
                if (!double.TryParse(StripUnitFromString(userInput, "k"), NumberStyles.Any, CultureInfo.InvariantCulture, out valueAfterUnitChosen))
                    valueAfterUnitChosen = 0.0;
                var chosenUnit = new Kilogram();
                this.Value = chosenUnit.CreateMeasurement(valueAfterUnitChosen);
                requireUpdate = false;
            }      
            else
            {
                IMeasurement measurement;
                Measurement.TryParse(userInput, getCurrentlyUsedUnit().GetType(), out measurement);

                if (measurement != null)
                {
                    this.Value = measurement;
                    requireUpdate = false;
                }
                else
                {
                    // When nothing parses, the text is restored from Value, if a Value is set.
                    RefreshBox();
                    requireUpdate = false;
                }
            }
        }

        /// <summary>
        /// Case-insensitive suffix tests for the unit endings Mask allows: "l", "lb" and "lbs" for
        /// pounds, and "k" and "kg" for kilograms.
        /// </summary>
        private bool IsTextInputInPounds(string text)
        {
            return text.ToLowerInvariant().EndsWith("l") || text.ToLowerInvariant().EndsWith("lb") || text.ToLowerInvariant().EndsWith("lbs");
        }

        private bool IsTextInputInKilograms(string text)
        {
            return text.ToLowerInvariant().EndsWith("k") || text.ToLowerInvariant().EndsWith("kg");
        }

        /// <summary>
        /// Cuts the input at the first occurrence of the unit letter and trims it, so "12.5 Kg"
        /// with "k" gives "12.5". If the letter comes first or is absent, the result is empty.
        /// </summary>
        private string StripUnitFromString(string input, string unit)
        {
            if (string.IsNullOrEmpty(input))
                return "";

            int indexOfUnit = input.ToLower().IndexOf(unit);
            return input.Substring(0, indexOfUnit > 0 ? indexOfUnit : 0).Trim();
        }

        /// <summary>
        /// Commas become points, and when more than one point remains all but the last are removed.
        /// For example, "1,000.5" becomes "1.000.5" and then "1000.5".
        /// </summary>
        private string GetValueBoxText()
        {
            var text = valueBox.Text;
            if (commaRegex.IsMatch(text))
            {
                text = text.Replace(",", ".");
            }

            var decimalMatches = decimalRegex.Matches(text);
            if (decimalMatches.Count > 1)
            {
                // Regex.Replace with a count removes only the first count matches, so the last
                // point stays as the decimal separator.
                text = decimalRegex.Replace(text, "", decimalMatches.Count - 1);
            }

            return text;
        }

        /// <summary>
        /// Does nothing without a Value, a current unit or a unit list. The list comes from
        /// AvailableUnits, or else from the units of Value's unit type. The current unit is left
        /// out by comparing runtime types. With pound and kilogram available and kilogram current,
        /// the popup holds only the pound figure.
        /// </summary>
        private void RefreshBox()
        {
            if (this.Value == null)
                return;

            IUnit currUnit = getCurrentlyUsedUnit();
            List<MeasurementDisplayItem> displayItems = new List<MeasurementDisplayItem>();
            IEnumerable<IUnit> units = AvailableUnits ?? this.Value.Unit?.UnitType?.GetUnits();
            if (currUnit == null || units == null)
                return;

            foreach (IUnit unit in units)
            {
                if (unit.GetType() == currUnit.GetType())
                    continue;

                double convertedValue = Value.In(unit, NumberOfDecimals);
                displayItems.Add(new MeasurementDisplayItem() { Abbreviation = unit.Abrevation, Value = convertedValue });
            }

            // Formatted in invariant culture so the decimal point is '.', the form updateValue
            // parses back.
            string valueString = Value.In(currUnit, NumberOfDecimals).ToString(CultureInfo.InvariantCulture);

            valueBox.Text = valueString;
            // Must come after the Text assignment, which raises TextChanged and sets requireUpdate
            // again.
            requireUpdate = false;
            valueLabel.Text = valueString;
            unitAbbreviationTextBlock.Text = currUnit.Abrevation;
            listBox.ItemsSource = displayItems;
        }

        /// <summary>
        /// Returns DefaultUnit if it is set, otherwise the default unit of Value's unit type,
        /// otherwise null. It is not Value's own unit, so a value entered in pounds is shown in the
        /// default unit.
        /// </summary>
        private IUnit getCurrentlyUsedUnit()
        {
            IUnit currentUnit = null;

            if (DefaultUnit == null)
            {
                if ((Value != null && Value.Unit != null && Value.Unit.UnitType != null))
                {
                    currentUnit = Value.Unit.UnitType.GetDefaultUnit();
                }
            }
            else
            {
                currentUnit = DefaultUnit;
            }

            return currentUnit;
        }

        public static void SelectedValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            ASUnitBox instance = d as ASUnitBox;
            if (instance == null)
                return;

            // Without a unit list, a pound or kilogram DefaultUnit gets both mass units as the
            // list. Assigning AvailableUnits runs AvailableUnitsChanged, which refreshes as well,
            // before the refresh below.
            if (instance.AvailableUnits == null && instance.DefaultUnit != null)
            {
                var type = instance.DefaultUnit.GetType();
                if (type == new Pound().GetType() || type == new Kilogram().GetType())
                {
                    instance.AvailableUnits = new List<IMassUnit>() { new Pound(), new Kilogram() };
                }
            }

            instance.RefreshBox();
        }

        /// <summary>
        /// Redraws only when there is a value to show.
        /// </summary>
        public static void DefaultUnitChanged(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            ASUnitBox instance = d as ASUnitBox;
            if (instance?.Value == null)
                return;

            instance.RefreshBox();
        }

        /// <summary>
        /// Redraws only when there is a value to show.
        /// </summary>
        public static void AvailableUnitsChanged(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            ASUnitBox instance = d as ASUnitBox;
            if (instance?.Value == null)
                return;

            instance.RefreshBox();
        }
    }
}
