/*
 * Holds Item 18 entries grouped by their runtime type, with at most one entry per source in each
 * group, and keeps remarks in a separate collection. TryAddFromString splits text into KEY/value
 * parts and turns each part into an entry. Some keys are built directly and others by finding an
 * entry class with the key's name; either way they are stored through AddEntry. When several
 * sources supply the same type, GetEntry picks one by walking Item18Sources in value order.
 * ToString uses that choice to build a space-separated line in a fixed type order, with remarks
 * last, or returns "0" when no other information is selected.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Selnotix.Domain.Item18.Entries;

namespace Selnotix.Domain.Item18
{
    public class Item18Container
    {
        /// <summary>
        /// When true, ToString returns "0" no matter which entries or remarks are stored.
        /// </summary>
        public bool NoOtherInformationSelected { get; set; }
        /// <summary>
        /// Keyed by each entry's runtime type, not by the generic argument used when adding; each
        /// list holds at most one entry per source, and a list can stay empty after clearing.
        /// </summary>
        private Dictionary<Type, List<Item18Entry>> EntryContainer { get; } = new Dictionary<Type, List<Item18Entry>>();
        public RemarksContainer Remarks { get; } = new RemarksContainer();

        /// <summary>
        /// Stores the given dictionary itself as the entry storage rather than copying it, so later
        /// changes made through either reference are seen by both.
        /// </summary>
        internal Item18Container(Dictionary<Type, List<Item18Entry>> entryContainer, HashSet<Item18Sources> remarkOverrides, bool noOtherInformationSelected)
        {
            EntryContainer = entryContainer;
            NoOtherInformationSelected = noOtherInformationSelected;
        }

        public Item18Container() // used for deserialization
        {
            
        }

        /// <summary>
        /// Replaces an existing entry from the same source. A second STS from one source therefore
        /// overwrites the first, while an STS from another source is kept beside it.
        /// </summary>
        public void AddEntry<T>(T entry) where T : Item18Entry
        {
            if (!EntryContainer.TryGetValue(entry.GetType(), out var list))
            {
                list = new List<Item18Entry>();
                EntryContainer[entry.GetType()] = list;
            }
            var index = list.FindIndex(x => x.Source == entry.Source);
            if (index != -1)
            {
                list[index] = entry;
            }
            else
            {
                list.Add(entry);
            }
        }
        /// <summary>
        /// Returns the entry from the earliest source in Item18Sources value order; with entries
        /// from the second and third sources, the second wins. Lookup uses typeof(T) exactly, so
        /// entries stored under a subclass are not found when asking for the base type.
        /// </summary>
        internal T GetEntry<T>() where T : Item18Entry
        {
            if (EntryContainer.TryGetValue(typeof(T), out var list))
            {
                foreach (Item18Sources source in Enum.GetValues(typeof(Item18Sources)))
                {
                    var entry = list.FirstOrDefault(i => i.Source == source);
                    if (entry != null)
                    {
                        return (T) entry;
                    }
                }

                // Reached only when no entry has a defined source value; an empty list yields
                // null.
                return (T) list.LastOrDefault();
            }

            return default;
        }
        public string GetEntryValueText<T>() where T : Item18Entry
        {
            var entry = GetEntry<T>();
            return entry != null ? entry.ToString() : string.Empty;
        }

        /// <summary>
        /// Produces the "TYPE/value" form, using the entry's class name as the key, the same shape
        /// ToString emits for each part.
        /// </summary>
        public string GetEntryValueTextWithPrefix<T>() where T : Item18Entry
        {
            var entry = GetEntry<T>();
            return entry != null ? $"{entry.GetType().Name}/{entry}" : string.Empty;
        }

        /// <summary>
        /// Gets all entries of a given type,
        /// ordered by their source.
        /// </summary>
        public List<T> GetAll<T>() where T : Item18Entry
        {
            // Entries whose Source is not a defined Item18Sources value are dropped, and entries
            // from the same source keep their list order.
            if (EntryContainer.TryGetValue(typeof(T), out var list))
            {
                var result = new List<Item18Entry>();

                foreach (Item18Sources source in Enum.GetValues(typeof(Item18Sources)))
                {
                    foreach (var keep in list.Where(e => e.Source == source))
                        result.Add(keep);
                }

                return result.OfType<T>().ToList();
            }

            return new List<T>();
        }

        /// <summary>
        /// Sorts by position in entryTypeOrder. A type missing from that array gets index -1 and
        /// comes first, and OrderBy keeps the dictionary's enumeration order among equal keys.
        /// </summary>
        public List<Item18Entry> GetAll()
        {
            return EntryContainer
                .SelectMany(pair => pair.Value)
                .OrderBy(item => Array.IndexOf(entryTypeOrder, item.GetType()))
                .ToList();
        }

        /// <summary>
        /// Each type contributes at most one part, the one GetEntry selects, so entries of that
        /// type from other sources are not rendered.
        /// </summary>
        public override string ToString()
        {
            if (NoOtherInformationSelected)
                return "0";

            var entries = new List<string>();

            // Item 18 entries must be rendered in the ordering specified in entryTypeOrder
            Render<STS>(entries);
            Render<PBN>(entries);
            Render<EUR>(entries);
            Render<NAV>(entries);
            Render<COM>(entries);
            Render<DAT>(entries);
            Render<SUR>(entries);
            Render<DEP>(entries);
            Render<DEST>(entries);
            Render<DOF>(entries);
            Render<REG>(entries);
            Render<EET>(entries);
            Render<SEL>(entries);
            Render<TYP>(entries);
            Render<CODE>(entries);
            Render<RVR>(entries);
            Render<DLE>(entries);
            Render<OPR>(entries);
            Render<ORGN>(entries);
            Render<PER>(entries);
            Render<ALTN>(entries);
            Render<RALT>(entries);
            Render<TALT>(entries);
            Render<RIF>(entries);
            Render<RFP>(entries);
            Render<STAYINFO1>(entries);
            Render<STAYINFO2>(entries);
            Render<STAYINFO3>(entries);
            Render<STAYINFO4>(entries);
            Render<STAYINFO5>(entries);
            Render<STAYINFO6>(entries);
            Render<STAYINFO7>(entries);
            Render<STAYINFO8>(entries);
            Render<STAYINFO9>(entries);

            if (Remarks.Any())
            {
                entries.Add(Remarks.ToString());
            }

            return string.Join(" ", entries);
        }

        /// <summary>
        /// Splits before any whitespace that is followed by word characters and a slash. So
        /// "STS/HOSP MEDEVAC PBN/A1B2" yields "STS/HOSP MEDEVAC" and "PBN/A1B2", while spaces
        /// inside a value stay in place.
        /// </summary>
        private static Regex Item18Splitter { get; } = new Regex(@"\s(?=\w+/)", RegexOptions.Compiled);

        /// <summary>
        /// Sets the sort order for GetAll(). A new entry type needs adding here and to the Render
        /// calls in ToString, whose order follows this array.
        /// </summary>
        private static Type[] entryTypeOrder = new[]
        {
            typeof(STS), typeof(PBN), typeof(EUR), typeof(NAV), typeof(COM), typeof(DAT), typeof(SUR), typeof(DEP),
            typeof(DEST), typeof(DOF), typeof(REG), typeof(EET), typeof(SEL), typeof(TYP), typeof(CODE), typeof(RVR),
            typeof(DLE), typeof(OPR), typeof(ORGN), typeof(PER), typeof(ALTN), typeof(RALT), typeof(TALT), typeof(RIF),
            typeof(RFP), typeof(STAYINFO1), typeof(STAYINFO2), typeof(STAYINFO3), typeof(STAYINFO4),
            typeof(STAYINFO5), typeof(STAYINFO6), typeof(STAYINFO7), typeof(STAYINFO8), typeof(STAYINFO9)
        };

        /// <summary>
        /// The key comes from the runtime type name, and an entry whose IsEnabled returns false is
        /// left out entirely.
        /// </summary>
        private void Render<T>(List<string> entries) where T : Item18Entry
        {
            var value = GetEntry<T>();
            if (value != null)
            {
                if (value.IsEnabled())
                    entries.Add($"{value.GetType().Name}/{value}");
            }
        }

        /// <summary>
        /// Each helper appends one formatted message to the caller's error list.
        /// </summary>
        private static class ErrorResponse
        {
            internal static void AddItem18FieldNotSupported(ICollection<string> errors, string field, string value) => errors.Add($"Item18 field '{field}', with value: '{value}' is not supported.");
            internal static void AddInvalid(ICollection<string> errors, string field, string value) => errors.Add($"'{field}' with value '{value}' is invalid.");
            internal static void AddInvalidFormat(ICollection<string> errors, string field, string value, string expectedFormat) => errors.Add($"Field '{field}' with value '{value}' has incorrect format, expected format: {expectedFormat}");
            internal static void AddUnableToInstantiate(ICollection<string> errors, string field, string value) => errors.Add($"Was unable to create instance of '{field}', with value '{value}', make sure the code is supported.");
        }

        /// <summary>
        /// Returns false when any part failed. DOF, EUR, RMK and reflection-built entries are
        /// stored as each part is parsed, so successful parts before or after a failing one stay in
        /// the container. Only STS and PBN wait for the end.
        /// </summary>
        public bool TryAddFromString(string item18String, Item18Sources source, out List<string> errors)
        {
            errors = new List<string>();

            // STS and PBN codes from every part of the string are merged into one set each and
            // added as a single entry after the loop.
            var sts = new HashSet<STSCodes>();
            var pbn = new HashSet<PBNCodes>();

            foreach (var item18PartString in Item18Splitter.Split(item18String))
            {
                var parse = item18PartString.Split('/');
                // A value containing a slash, or a part with no slash, splits into a count other
                // than two and is reported.
                if (parse.Length != 2)
                {
                    errors.Add($"Invalid entry: {item18PartString}");
                    continue;
                }

                // Only the key is upper-cased; the value is passed to Enum.TryParse as written,
                // and that overload matches case-sensitively.
                var key = parse[0].ToUpperInvariant();
                var value = parse[1].Trim();

                switch (key)
                {
                    case "STS":
                        // Codes are space-separated; each invalid code is reported separately and
                        // the remaining codes are still parsed.
                        var stsArray = value.Split(' ');
                        for (var i = 0; i < stsArray.Length; i++)
                        {
                            var sim = stsArray[i];
                            if (Enum.TryParse<STSCodes>(sim, out var stsCodes))
                                sts.Add(stsCodes);
                            else
                                ErrorResponse.AddInvalid(errors, "STS", sim);
                        }

                        break;
                    case "PBN":
                        // PBN codes are fixed two-character pairs, so "A1B2" gives A1 and B2. An
                        // odd length such as "A1B" reports the whole value once and stops.
                        for (var i = 0; i < value.Length; i += 2)
                        {
                            if (i + 2 > value.Length)
                            {
                                ErrorResponse.AddInvalid(errors, "PBN", value);
                                break;
                            }
                            var pb = value.Substring(i, 2);
                            if (Enum.TryParse<PBNCodes>(pb, out var pbnCodes))
                                pbn.Add(pbnCodes);
                            else
                            {
                                ErrorResponse.AddInvalid(errors, "PBN", value);
                                break;
                            }
                        }

                        break;
                    case "DOF":
                        // Requires exactly six digits read as year, month and day, interpreted as
                        // UTC; other lengths or separators fail.
                        if (DateTime.TryParseExact(value, "yyMMdd", CultureInfo.InvariantCulture,
                                DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out var date))
                            AddEntry(new DOF(date, source));
                        else
                            ErrorResponse.AddInvalidFormat(errors, "DOF", value, "yyMMdd - Example 240614");

                        break;
                    case "EUR":
                        // Unlike STS, the first invalid EUR code discards the whole EUR part and
                        // no EUR entry is added.
                        var valid = true;
                        var eur = new HashSet<EURCodes>();
                        var values = value.Split(' ');
                        for (var i = 0; i < values.Length; i++)
                        {
                            var val = values[i];
                            if (Enum.TryParse<EURCodes>(val, out var code))
                                eur.Add(code);
                            else
                            {
                                ErrorResponse.AddInvalid(errors, "EUR", value);
                                valid = false;
                                break;
                            }
                        }

                        if (valid) AddEntry(new EUR(eur, source));
                        break;
                    case "RMK":
                        Remarks.AddFromString(value, source);
                        break;
                    default:
                        // Any other key is mapped to a class of the same name in the Entries
                        // namespace. Type.GetType returns null for an unknown name,
                        // IsAssignableFrom(null) is false, and the key is then reported as
                        // unsupported.
                        var type = Type.GetType("Selnotix.Domain.Item18.Entries." + key);
                        if (typeof(Item18Entry).IsAssignableFrom(type))
                        {
                            // Requires a constructor taking the value string and the source; if
                            // none matches, CreateInstance throws and the exception leaves this
                            // method.
                            if (!(Activator.CreateInstance(type, value, source) is Item18Entry tempInstance))
                                ErrorResponse.AddUnableToInstantiate(errors, key, value);
                            else
                                AddEntry(tempInstance);
                        }
                        else
                            ErrorResponse.AddItem18FieldNotSupported(errors, key, value);

                        break;
                }
            }

            if (errors.Any())
                return false;

            if (sts.Any())
                AddEntry(new STS(sts, source));
            if (pbn.Any())
                AddEntry(new PBN(pbn, source));

            return true;
        }

        /// <summary>
        /// Also removes entries stored under subclasses of T, but only for the given source. The
        /// emptied lists stay in the dictionary.
        /// </summary>
        public void ClearEntry<T>(Item18Sources source) where T : Item18Entry
        {
            foreach (var list in EntryContainer.Where(e => e.Key == typeof(T) || e.Key.IsSubclassOf(typeof(T))).Select(e => e.Value))
                list.RemoveAll(entry => entry.Source == source);
        }

        /// <summary>
        /// Leaves Remarks untouched, unlike the overload that takes a source.
        /// </summary>
        public void ClearAll()
        {
            EntryContainer.Clear();
        }

        public void ClearAll(Item18Sources source)
        {
            foreach (var list in EntryContainer.Values)
            {
                list.RemoveAll(entry => entry.Source == source);
            }
            Remarks.Clear(source);
        }

        /// <summary>
        /// Gets all entries of a given source
        /// Does not include remarks
        /// </summary>
        public List<Item18Entry> GetAllFromSource(Item18Sources source)
        {
            // Order follows dictionary enumeration, not entryTypeOrder.
            var result = new List<Item18Entry>();
            foreach (var list in EntryContainer.Values)
            {
                result.AddRange(list.Where(entry => entry.Source == source));
            }

            return result;
        }

        /// <summary>
        /// Entries pass through AddEntry, so the new container holds the same entry objects in
        /// fresh lists.
        /// </summary>
        public Item18Container Clone()
        {
            var container = new Item18Container
            {
                NoOtherInformationSelected = NoOtherInformationSelected
            };
            foreach (var entry in GetAll())
            {
                container.AddEntry(entry);
            }
            foreach (var entry in Remarks.GetAll())
            {
                container.Remarks.AddEntry(entry);
            }

            return container;
        }

        /// <summary>
        /// Each error becomes "Key: message" on its own line.
        /// </summary>
        public string GetValidationError()
        {
            return string.Join(Environment.NewLine, GetValidationErrors().Select(e => e.Key + ": " + e.ErrorMessage));
        }
        public bool IsValid()
        {
            return !GetValidationErrors().Any();
        }

        public List<Item18ValidationError> GetValidationErrors()
        {
            var errors = new List<Item18ValidationError>();

            return errors;
        }

        /// <summary>
        /// Stay numbers outside 1 to 9 do nothing.
        /// </summary>
        public void ClearStayInfo(int stayNumber, Item18Sources source)
        {
            switch (stayNumber)
            {
                case 1:
                    ClearEntry<STAYINFO1>(source);
                    break;
                case 2:
                    ClearEntry<STAYINFO2>(source);
                    break;
                case 3:
                    ClearEntry<STAYINFO3>(source);
                    break;
                case 4:
                    ClearEntry<STAYINFO4>(source);
                    break;
                case 5:
                    ClearEntry<STAYINFO5>(source);
                    break;
                case 6:
                    ClearEntry<STAYINFO6>(source);
                    break;
                case 7:
                    ClearEntry<STAYINFO7>(source);
                    break;
                case 8:
                    ClearEntry<STAYINFO8>(source);
                    break;
                case 9:
                    ClearEntry<STAYINFO9>(source);
                    break;
            }
        }
    }

    // ReSharper disable once ClassNeverInstantiated.Global
    public class Item18ValidationError
    {
        public string Key { get; set; }
        public string ErrorMessage { get; set; }
    }
}
