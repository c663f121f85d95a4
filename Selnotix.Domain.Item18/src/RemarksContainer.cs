/*
 * Collects remark entries by entry type and source, and renders them as one "RMK/..." string.
 * AddFromString splits raw text into TAXI and TOW entries plus the leftover remark, passing each
 * to AddEntry. AddEntry files each entry under its generic type. There, sub-remark entries replace
 * one from the same source, while plain remarks from the same source are merged. GetAll and
 * ToString walk sources from highest to lowest enum value, and ToString also skips sources turned
 * off with DisableSource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Selnotix.Domain.Item18.Entries;

namespace Selnotix.Domain.Item18
{
    public class RemarksContainer
    {
        /// <summary>
        /// Returns true only if some type list holds an entry. Lists emptied by Clear keep their
        /// key but count as empty.
        /// </summary>
        public bool Any()
        {
            return EntryContainer.Values.Any(list => list.Any());
        }

        /// <summary>
        /// Entries are keyed by the compile-time T, not the runtime type, so one object passed as
        /// RMK and as TAXI lands in different lists.
        /// </summary>
        public void AddEntry<T>(T remarkEntry) where T : RMK
        {
            if (!EntryContainer.TryGetValue(typeof(T), out var currentEntries))
            {
                currentEntries = new List<RMK>();
                EntryContainer[typeof(T)] = currentEntries;
            }

            // Only the first entry with the same source is considered; -1 means this source has
            // nothing yet for this type.
            var currentEntryIndex = currentEntries.FindIndex(x => x.Source == remarkEntry.Source);

            // Sub-remark entries bypass the text checks. They overwrite a sub-remark entry from
            // the same source, or are otherwise appended.
            if (remarkEntry is SubRemarkEntry)
            {
                if (currentEntryIndex != -1 && currentEntries[currentEntryIndex] is SubRemarkEntry)
                {
                    currentEntries[currentEntryIndex] = remarkEntry;
                }
                else
                {
                    currentEntries.Add(remarkEntry);
                }
                return;
            }

            // Plain remark text must not contain TAXI:n or TOW:n; AddFromString splits those out
            // before calling here.
            if (SubRemarksRegEx.IsMatch(remarkEntry.Value))
            {
                throw new ArgumentException(
                    "Please do not put sub remarks like 'TAXI', 'TOW' in the RMK entry when using the entry interface.\r\n" +
                    "You can add sub remarks by adding them as a dedicated entry types. Use AddFromString if you have a remark string containing sub remarks");
            }

            if (currentEntryIndex == -1)
            {
                currentEntries.Add(remarkEntry);
                return;
            }

            // Identical text from the same source is ignored, so adding a remark twice does not
            // duplicate it.
            if (currentEntries[currentEntryIndex].Value == remarkEntry.Value)
            {
                return;
            }

            // Otherwise the text is appended: "A" then "B" from one source becomes a single entry
            // "A B". The merged entry is always a plain RMK.
            currentEntries[currentEntryIndex] = new RMK(string.Join(" ", currentEntries[currentEntryIndex].Value, remarkEntry.Value), remarkEntry.Source);
        }

        /// <summary>
        /// Groups entries by source in priority order, with entries inside one source in dictionary
        /// enumeration order. Disabled sources are included here, unlike in ToString.
        /// </summary>
        public List<RMK> GetAll()
        {
            var result = new List<RMK>();
            foreach (var source in PrioritizedItem18Sources)
            {
                var entriesOfThisSource = EntryContainer.SelectMany(pair => pair.Value).Where(rmk => rmk.Source == source);
                result.AddRange(entriesOfThisSource);
            }
            return result;
        }

        /// <summary>
        /// Removes one source's entries from every type list but leaves the lists and the enabled
        /// flag in place.
        /// </summary>
        public void Clear(Item18Sources source)
        {
            foreach (var entryList in EntryContainer.Values)
            {
                entryList.RemoveAll(entry => entry.Source == source);
            }
        }

        public void AddFromString(string remarks, Item18Sources source)
        {
            // Only the first TAXI:n, and below the first TOW:n, becomes an entry holding just the
            // digits: "TAXI:5 TOW:12 LATE" gives TAXI "5" and TOW "12".
            var taxi = SubRemarksRegEx.Matches(remarks).Cast<Match>().Select(m => m.Groups["taxi"].Value).FirstOrDefault(v => !string.IsNullOrEmpty(v));
            if (!string.IsNullOrEmpty(taxi))
            {
                AddEntry(new TAXI(taxi, source));
            }

            var tow = SubRemarksRegEx.Matches(remarks).Cast<Match>().Select(m => m.Groups["tow"].Value).FirstOrDefault(v => !string.IsNullOrEmpty(v));
            if (!string.IsNullOrEmpty(tow))
            {
                AddEntry(new TOW(tow, source));
            }

            // Every match is cut but the surrounding spaces stay, so the example leaves "  LATE".
            // Only an exactly empty remainder is skipped.
            var rmk = SubRemarksRegEx.Replace(remarks, string.Empty);
            if (!string.IsNullOrEmpty(rmk))
            {
                AddEntry(new RMK(rmk, source));
            }
        }

        /// <summary>
        /// Disabled sources are skipped. With no entries the result is an empty string; otherwise
        /// it is "RMK/" followed by the entry texts joined by spaces.
        /// </summary>
        public override string ToString()
        {
            var allEntries = new List<RMK>();
            foreach (var source in PrioritizedItem18Sources)
            {
                if (EntryContainer.Values.Any() && IsSourceEnabled(source))
                {
                    allEntries.AddRange(
                        EntryContainer.Values
                            .SelectMany(list => list)
                            .Where(rmk => rmk.Source == source));
                }
            }

            var strings = allEntries.Select(rmk => rmk.ToString());
            var rmks = string.Join(" ", strings);
            return string.IsNullOrEmpty(rmks) ? string.Empty : "RMK/" + rmks;
        }

        public void DisableSource(Item18Sources source)
        {
            SourceEnabled[source] = false;
        }

        public void EnableSource(Item18Sources source)
        {
            SourceEnabled[source] = true;
        }

        public bool IsSourceEnabled(Item18Sources source)
        {
            // A source missing from SourceEnabled makes the indexer throw KeyNotFoundException.
            return SourceEnabled[source];
        }


        private List<Type> SupportedSubRemarkTypes { get; } = new()
        {
            typeof (TAXI),
            typeof (TOW),
        };

        /// <summary>
        /// Static and compiled once for all instances; the named groups taxi and tow capture only
        /// the digits after the colon.
        /// </summary>
        private static Regex SubRemarksRegEx { get; } = new(@"TAXI:(?<taxi>\d+)|TOW:(?<tow>\d+)", RegexOptions.Compiled);
        /// <summary>
        /// Holds one list per generic type passed to AddEntry. Lists are created on first use and
        /// never removed.
        /// </summary>
        private Dictionary<Type, List<RMK>> EntryContainer { get; } = new();
        /// <summary>
        /// Every listed source starts enabled, and the flags belong to each container instance.
        /// </summary>
        private Dictionary<Item18Sources, bool> SourceEnabled { get; } = new()
        {
            { Item18Sources.Flight, true },
            { Item18Sources.Aircraft, true },
            { Item18Sources.DataEditor, true },
            { Item18Sources.User, true },
            { Item18Sources.RequestData, true },
            { Item18Sources.DefaultPB, true },
            { Item18Sources.DefaultPV3, true },
            { Item18Sources.DefaultAus, true },
            { Item18Sources.ATCTypeAdjustment, true },
            { Item18Sources.DefaultPlanSpecific, true },
            { Item18Sources.Dispatch, true },
            { Item18Sources.AppliedCalculation, true },
            { Item18Sources.Manual, true },
            { Item18Sources.Unspecified, true },
        };
        /// <summary>
        /// Reversing the ascending enum values puts the highest-valued source first in GetAll and
        /// ToString output.
        /// </summary>
        private static IEnumerable<Item18Sources> PrioritizedItem18Sources = Enum.GetValues(typeof(Item18Sources)).Cast<Item18Sources>().Reverse();
    }
}
