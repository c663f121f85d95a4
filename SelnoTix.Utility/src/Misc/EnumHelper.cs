using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace EnumUtilities
{
    /// <summary>An enum value with the text shown for it.</summary>
    public class ValueDescription
    {
        public object Value { get; set; }
        public string Description { get; set; }
    }

    public static class EnumHelper
    {
        /// <summary>The value's [Description] text, else its name.</summary>
        public static string Description(Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attribute = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attribute?.Description ?? value.ToString();
        }

        /// <summary>Every value of the enum type in declaration order, with its description.</summary>
        public static IEnumerable<ValueDescription> GetAllValuesAndDescriptions(Type enumType)
        {
            return Enum.GetValues(enumType).Cast<Enum>()
                .Select(value => new ValueDescription { Value = value, Description = Description(value) })
                .ToList();
        }
    }
}
