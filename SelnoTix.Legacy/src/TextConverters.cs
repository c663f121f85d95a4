/*
 * Type converters that let a property grid expand the settings objects and show each one collapsed
 * as a single summary string. Each override handles only conversion to string of its own settings
 * type. Any other value or target type falls through to ExpandableObjectConverter.
 */
using System;
using System.ComponentModel;

namespace SelnoTix.Legacy
{
    /// <summary>
    /// Property-grid converters of the settings objects: expandable, and shown as their lines joined.
    /// </summary>
    internal class TopTextConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is clsTopText t)
            {
                // For Line1 "A" and Line2 "B", the summary reads "A; B". A null line joins as an
                // empty field.
                return string.Join("; ", t.Line1, t.Line2);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    internal class BottomTextConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is clsBottomText t)
            {
                return string.Join("; ", t.Line1, t.Line2, t.Line3, t.Line4);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    internal class RoutePercentageConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is clsRoutePercentage r)
            {
                // For Distance 250 and Percentage 5, this shows "250 NM: 5 %". The numbers are
                // formatted with the current culture, not the culture argument.
                return string.Format("{0} NM: {1} %", r.Distance, r.Percentage);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// Property-grid settings object of the countries, shown through CountriesConverter.
    /// </summary>
    [TypeConverter(typeof(CountriesConverter))]
    public class clsCountries
    {
    }
}
