/*
 * Holds a date value and prints it as six digits: two-digit year, month and day.
 */
using System;

namespace Selnotix.Domain.Item18.Entries
{
    public class DOF : Item18Entry<DateTime>
    {
        public DOF(DateTime value, Item18Sources source) : base(value, source)
        {
        }

        public override string ToString() => Value.ToString("yyMMdd");
    }
}
