/*
 * A text entry whose constructor throws ArgumentNullException for an empty value, after the base
 * class has stripped any "EET/" prefix.
 */
using System;

namespace Selnotix.Domain.Item18.Entries
{
    public class EET : Item18TextEntry
    {
        public EET(string value, Item18Sources source) : base(value, source)
        {
            if (string.IsNullOrEmpty(value))
                throw new ArgumentNullException(nameof(value));
        }
    }
}
