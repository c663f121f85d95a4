/*
 * Holds a set of EURCodes parsed from space-separated tokens and prints them back space-separated.
 * Create keeps only tokens that name a code, collapses duplicates through the HashSet, and returns
 * null when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selnotix.Domain.Item18.Entries
{
    public class EUR : Item18Entry<HashSet<EURCodes>>
    {
        public EUR(HashSet<EURCodes> value, Item18Sources source) : base(value, source)
        {
        }

        /// <summary>
        /// Codes are listed in ascending enum value order, not input order, so "OAT PROTECTED"
        /// prints as "PROTECTED OAT".
        /// </summary>
        public override string ToString()
        {
            var parts = new List<string>();
            foreach (EURCodes eType in Enum.GetValues(typeof(EURCodes)))
            {
                if (Value.Contains(eType))
                    parts.Add(Enum.GetName(typeof(EURCodes), eType));
            }
            return string.Join(" ", parts);
        }

        public static EUR Create(string eur, Item18Sources source)
        {
            var parts = eur.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            var eurs = new List<EURCodes>();
            foreach (var part in parts)
            {
                // Enum.TryParse is case-sensitive here and also accepts numeric text, so "2"
                // becomes OAT.
                if (Enum.TryParse(part, out EURCodes eErt))
                {
                    eurs.Add(eErt);
                }
            }
            return eurs.Any() ? new EUR(new HashSet<EURCodes>(eurs), source) : null;
        }
    }
}
