/*
 * String entry base that removes every "TypeName/" occurrence from the value, so "EET/0130" in an
 * EET becomes "0130".
 */
using System;

namespace Selnotix.Domain.Item18.Entries
{
    public abstract class Item18TextEntry : Item18Entry<string>
    {
        public Item18TextEntry(string value, Item18Sources source) : base(value, source)
        {
            var typeName = GetType().Name;
            Value = value.Replace(typeName + "/", "");
        }
    }
}
