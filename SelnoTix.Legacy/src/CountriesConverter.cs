/*
 * Lets clsCountries appear as an expandable object, for example in a property grid. A clsCountries
 * value converted to string is shown through its own ToString, and every other conversion is left
 * to the ExpandableObjectConverter base class.
 */
using System;
using System.CodeDom;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

namespace SelnoTix.Legacy
{
    internal class CountriesConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Reports clsCountries as a target this converter can produce; any other target type
            // is decided by the base converter.
            if (destinationType == typeof(clsCountries))
            {
                return true;
            }

            return base.CanConvertFrom(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // Only a clsCountries value going to string is handled here.
            if (destinationType == typeof(string) && value is clsCountries)
            {
                return value.ToString();
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
