using System;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Windows.Controls;

namespace SelnoTix.UIUtilities
{
    /// <summary>A field caption of the planning views.</summary>
    public class ASLabel : Label
    {
    }

    /// <summary>
    /// A date field. <see cref="SendKey"/> lets the arrow keys step the date: Up a day later,
    /// Down a day earlier (today when no date is set).
    /// </summary>
    public class ASDatePicker : DatePicker
    {
        public void SendKey(KeyEventArgs e)
        {
            if (e.Key != Key.Up && e.Key != Key.Down)
            {
                return;
            }
            SelectedDate = (SelectedDate ?? DateTime.Today).AddDays(e.Key == Key.Up ? 1 : -1);
            e.Handled = true;
        }
    }

    /// <summary>An airport field: an editable list of airports (the view model's display items).</summary>
    public class ASAirportSelector2 : ComboBox
    {
        public ASAirportSelector2()
        {
            IsEditable = true;
            IsTextSearchEnabled = true;
        }
    }

    /// <summary>A whole number field with up/down buttons.</summary>
    public class ASIntegerUpDown : IntegerUpDown
    {
    }

    /// <summary>The choice of winds for the calculation (its items are the wind options).</summary>
    public class WindOptionSelector : ComboBox
    {
    }
}
