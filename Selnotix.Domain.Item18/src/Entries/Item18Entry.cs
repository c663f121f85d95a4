/*
 * Records which source an entry came from. GetSpecificType looks up a type name inside this
 * namespace, so "STS" resolves to the STS class. Type.GetType returns null when nothing matches.
 */
using System;
using Selnotix.Domain.Item18;

namespace Selnotix.Domain.Item18.Entries
{
    public abstract class Item18Entry
    {
        public Item18Sources Source { get; }
        public virtual bool IsEnabled() => true;

        public Item18Entry(Item18Sources source)
        {
            Source = source;
        }

        public static Type GetSpecificType(string item18EntryType)
        {
            return Type.GetType(typeof(Item18Entry).Namespace + "." + item18EntryType);
        }
    }
}
