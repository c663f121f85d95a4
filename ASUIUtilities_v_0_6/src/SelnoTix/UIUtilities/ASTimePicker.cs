/*
 * A TextBox for entering a time of day as hours and minutes, keeping the parsed value in the
 * nullable SelectedTime dependency property. Typed text is parsed by validateAndSetTime when focus
 * leaves or before an arrow-key step. Each change of SelectedTime goes through TimeChanged to
 * syncTextToTime, which rewrites the text as HH:mm. While no time is set and the box is unfocused,
 * it shows EmptyText as a placeholder, which is cleared when the box gets focus.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace SelnoTix.UIUtilities
{
    public class ASTimePicker : TextBox
    {

        public ASTimePicker()
        {
            this.LostFocus += new RoutedEventHandler(ASTimePicker_LostFocus);
            syncTextToTime(null);
            this.GotFocus += new RoutedEventHandler(ASTimePicker_GotFocus);
            this.PreviewKeyDown += new KeyEventHandler(ASTimePicker_PreviewKeyDown);
            this.PreviewTextInput += new TextCompositionEventHandler(ASTimePicker_PreviewTextInput);
            showEmptyText();
        }

        /// <summary>
        /// Only the first character of each input is checked: digits, whitespace, ':' and '-' pass,
        /// which are the separators validateAndSetTime understands. Setting Handled drops the
        /// input.
        /// </summary>
        private void ASTimePicker_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var inputChars = e.Text.ToCharArray();
            if (inputChars.Count() > 0)
            {
                var firstChar = inputChars.First();

                if (!Char.IsNumber(firstChar) && !Char.IsWhiteSpace(firstChar) && firstChar != ':' && firstChar != '-')
                {
                    e.Handled = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Up and Down step the hour, or the minute when Ctrl is the only modifier held, since
        /// Modifiers is compared for equality. The typed text is committed first so the step starts
        /// from it. If it doesn't parse, SelectedTime is null and the key does nothing.
        /// </summary>
        private void ASTimePicker_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Down)
            {
                validateAndSetTime(Text);
                if (SelectedTime != null)
                {
                    if (Keyboard.Modifiers == ModifierKeys.Control)
                    {
                        // Minutes wrap from 0 to 59 within the same hour, and hours wrap from 0 to
                        // 23.
                        if (SelectedTime.Value.Minutes > 0)
                            this.SelectedTime = new TimeSpan(SelectedTime.Value.Hours, SelectedTime.Value.Minutes - 1, 0);
                        else
                            this.SelectedTime = new TimeSpan(SelectedTime.Value.Hours, 59, 0);
                    }
                    else
                    {
                        if (SelectedTime.Value.Hours > 0)
                            this.SelectedTime = new TimeSpan(SelectedTime.Value.Hours - 1, SelectedTime.Value.Minutes, 0);
                        else
                            this.SelectedTime = new TimeSpan(23, SelectedTime.Value.Minutes, 0);
                    }
                }
            }
            else if (e.Key == Key.Up)
            {
                validateAndSetTime(Text);
                if (SelectedTime != null)
                {
                    // Up does not wrap explicitly. For 23:15, new TimeSpan(24,15,0) is one day and
                    // 15 minutes, which syncTextToTime shows as 00:15. With Ctrl, 10:59 becomes
                    // 11:00 because TimeSpan carries 60 minutes into the hour.
                    if (Keyboard.Modifiers == ModifierKeys.Control)
                        this.SelectedTime = new TimeSpan(SelectedTime.Value.Hours, SelectedTime.Value.Minutes + 1, 0);
                    else
                        this.SelectedTime = new TimeSpan(SelectedTime.Value.Hours + 1, SelectedTime.Value.Minutes, 0);
                }
            }
        }

        private void ASTimePicker_GotFocus(object sender, RoutedEventArgs e)
        {
            if (SelectedTime == null)
                this.Text = "";
        }

        private void ASTimePicker_LostFocus(object sender, RoutedEventArgs e)
        {
            validateAndSetTime(Text);
            // An unparsable text sets SelectedTime to null, but if it was already null no change
            // callback runs, so the placeholder is restored here.
            if(SelectedTime == null)
                this.showEmptyText();
        }

        private void showEmptyText()
        {
            this.Text = this.EmptyText;
        }


        /// <summary>
        /// Four digits without a colon become HH:mm, so "0930" becomes "09:30". A five-character
        /// text has '-' replaced by ':', so "09-30" becomes "09:30". Two characters are read as
        /// whole hours, so "07" gives 07:00. If those two characters don't parse as an integer,
        /// SelectedTime is left unchanged.
        /// </summary>
        protected void validateAndSetTime(string str, bool shouldSetToNullOnParseFail = true)
        {
            if (str.Length == 4 && !str.Contains(':'))
                str = str.Substring(0,2) + ":" + str.Substring(2,2);
            else if (str.Length == 5 && str.Contains("-"))
                str = str.Replace('-', ':');

            if (str.Length == 2)
            {
                int hours;
                if (int.TryParse(str, out hours))
                {
                    // When the value changes, SetValue raises TimeChanged, so the text is
                    // rewritten in HH:mm form at once.
                    this.SetValue(SelectedTimeProperty, new TimeSpan(hours, 0, 0));
                    return;
                }
            }
            else
            {

                TimeSpan parsedTimeSpan;
                // Other text must have at most five characters, parse as a TimeSpan and contain
                // ':'. "7:5" gives 07:05, while "5" parses as five days but is rejected for
                // lacking a colon.
                if (str.Length <= 5 && TimeSpan.TryParse(str, out parsedTimeSpan) && str.Contains(':'))
                {
                    this.SetValue(SelectedTimeProperty, parsedTimeSpan);
                    return;
                }

                if(shouldSetToNullOnParseFail)
                    this.SetValue(ASTimePicker.SelectedTimeProperty, null);
            }
            
        }

        private bool isACtive = false;
        protected void syncTextToTime(TimeSpan? timeToSet)
        {
            // Null shows the placeholder unless the user is typing in the box. Only the Hours and
            // Minutes components are shown, so days and seconds are dropped from the display.
            if (timeToSet != null && isACtive == false)
            {
                string hours, minutes;
                var value = timeToSet.Value;
                // Each component is padded to two digits, so 7 hours 5 minutes displays as
                // "07:05".
                if (value.Hours <= 9)
                    hours = "0" + value.Hours.ToString();
                else
                    hours = value.Hours.ToString();


                if (value.Minutes <= 9)
                    minutes = "0" + value.Minutes.ToString();
                else
                    minutes = value.Minutes.ToString();

                this.Text = hours + ":" + minutes;
            }
            else if (timeToSet == null && !IsFocused)
                showEmptyText();
        }

        #region Bound Properties

        public TimeSpan? SelectedTime
        {
            get { return (TimeSpan?)this.GetValue(SelectedTimeProperty); }
            set { this.SetValue(SelectedTimeProperty, value); }
        }

        public string EmptyText
        {
            get { return (string)this.GetValue(EmptyTextProperty); }
            set { this.SetValue(EmptyTextProperty, value); }
        }


        public static readonly DependencyProperty EmptyTextProperty =
            DependencyProperty.Register("EmptyText", typeof(string), typeof(ASTimePicker), new UIPropertyMetadata("Enter time.."));

        public static readonly DependencyProperty SelectedTimeProperty =
            DependencyProperty.Register("SelectedTime", typeof(TimeSpan?), typeof(ASTimePicker), new PropertyMetadata(null, new PropertyChangedCallback(TimeChanged)));

        /// <summary>
        /// Runs on every change of SelectedTime, whether it comes from code, a binding or
        /// validateAndSetTime, and keeps Text in step with the value.
        /// </summary>
        private static void TimeChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ((ASTimePicker)obj).syncTextToTime((TimeSpan?)args.NewValue);
        }

        #endregion
    }
}
