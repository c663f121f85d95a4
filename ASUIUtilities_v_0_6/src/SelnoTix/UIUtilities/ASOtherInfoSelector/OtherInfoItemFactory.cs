/*
 * Builds the view models for an Item 18 editor from an Item18Container: one item per keyword entry
 * type, one combined remark item per source, and one item per airport keyword. For each keyword
 * type T, the item's name is the type's name and its default text comes from the entry whose
 * source is Unspecified. Entries from other sources become a source-to-text map. A field is marked
 * not deletable when its type name appears in disabledFields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using Selnotix.Domain.Item18;
using Selnotix.Domain.Item18.Entries;

namespace SelnoTix.UIUtilities.ASOtherInfoSelector
{
    public class OtherInfoItemFactory
    {
        /// <summary>
        /// Returns 22 items in this fixed order, each with a tooltip and a length; disabledFields
        /// entries must equal type names such as "DOF" exactly.
        /// </summary>
        public static List<ASOtherInfoItemBase> CreateOtherInfoItems(Item18Container item18, List<string> disabledFields = null)
        {
            return new List<ASOtherInfoItemBase>
            {
                CreateFactoryItem<STS>("Special handling information", 99, item18, disabledFields),
                CreateFactoryItem<PBN>("Performance Based Navigation", 16, item18, disabledFields),
                CreateFactoryItem<NAV>("Navigation equipment", 50, item18, disabledFields),
                CreateFactoryItem<COM>("Communication applications or capabilities", 50, item18, disabledFields),
                CreateFactoryItem<DAT>("Data applications and capabilities", 50, item18, disabledFields),
                CreateFactoryItem<SUR>("Surveillance applications and capabilities", 50, item18, disabledFields),
                CreateFactoryItem<DOF>("Date of flight departure", 6, item18, disabledFields),
                CreateFactoryItem<REG>("Nationality or common mark and registration", 50, item18, disabledFields),
                CreateFactoryItem<EET>("Significant points or FIR boundary designators and accumulated estimated elapsed times", 50, item18, disabledFields),
                CreateFactoryItem<SEL>("Special Code, for aircraft so equipped", 50, item18, disabledFields),
                CreateFactoryItem<TYP>("Type(s) if ZZZZ in Item 9", 60, item18, disabledFields),
                CreateFactoryItem<CODE>("Aircraft address", 50, item18, disabledFields),
                CreateFactoryItem<DLE>("Enroute delay or holding", 50, item18, disabledFields),
                CreateFactoryItem<OPR>("ICAO designator or name of the aircraft operating agency", 50, item18, disabledFields),
                CreateFactoryItem<ORGN>("Originator's 8 letter AFTN address", 30, item18, disabledFields),
                CreateFactoryItem<PER>("Aircraft performance data", 1, item18, disabledFields),
                CreateFactoryItem<RALT>("Enroute alternate", 100, item18, disabledFields),
                CreateFactoryItem<TALT>("Takeoff alternate", 100, item18, disabledFields),
                CreateFactoryItem<RIF>("Reclear information", 50, item18, disabledFields),
                CreateFactoryItem<RVR>("Runway Visual Range", 50, item18, disabledFields),
                CreateFactoryItem<RFP>("Repetitive Flight Plan", 50, item18, disabledFields),
                CreateFactoryItem<EUR>("EUR", 50, item18, disabledFields)
            };
        }

        /// <summary>
        /// Makes one item per remark source, joining that source's remarks with single spaces in
        /// the order GetAll returns them; sources appear in the order they are first met.
        /// </summary>
        public static ObservableCollection<ASOtherInfoBigItem> CreateRemarkInfoItems(Item18Container item18)
        {
            ObservableCollection<ASOtherInfoBigItem> bigItems = new ObservableCollection<ASOtherInfoBigItem>();

            var remarks =
                       from e
                       in item18.Remarks.GetAll()
                       group e by e.Source into g
                       select new KeyValuePair<Item18Sources, String>
                       (
                           g.First().Source,
                           String.Join(" ", from e in g select e.ToString())
                       );

            foreach (var r in remarks)
            {
                var bigitem = new ASOtherInfoBigItem(r.Key, r.Value);

                // Items for disabled sources start unselected; enabled ones keep the IsSelected
                // value set by the constructor.
                if (!item18.Remarks.IsSourceEnabled(r.Key))
                {
                    bigitem.IsSelected = false;
                }

                bigItems.Add(bigitem);

            }

            // Adds an Unspecified item with empty text when no remark has that source, so the
            // collection always holds one Unspecified entry.
            if (!remarks.Any(e => e.Key == Item18Sources.Unspecified))
            {
                bigItems.Add(new ASOtherInfoBigItem(Item18Sources.Unspecified, ""));
            }

            return bigItems;

        }

        /// <summary>
        /// Same scheme as CreateOtherInfoItems for DEP, DEST and ALTN, but without a length; a null
        /// disabledFields makes all three deletable.
        /// </summary>
        public static List<ASOtherAirportItem> CreateAirportInfoItems(Item18Container item18, List<string> disabledFields)
        {
            return new List<ASOtherAirportItem>
            {
                CreateAirportItem<DEP>("Name and location of departure airport if ZZZZ in Item 13", item18, disabledFields),
                CreateAirportItem<DEST>("Name and location of destination airport if ZZZZ in Item 16", item18, disabledFields),
                CreateAirportItem<ALTN>("Destination alternate if ZZZZ in Item 16", item18, disabledFields)
            };
        }

        /// <summary>
        /// Example: two NAV entries, one Unspecified and one from another source S, give the
        /// Unspecified entry's text as default and the map {S: its text}.
        /// </summary>
        private static ASOtherInfoItem CreateFactoryItem<T>(string tooltip, int length, Item18Container item18, List<string> disabledFields)
            where T : Item18Entry
        {

            List<T> entries = item18.GetAll<T>();
            String name = typeof(T).Name;
            // With no Unspecified entry the default is an empty string, not null; with several,
            // only the first is used.
            String defaultPredefined = entries.Where(v => v.Source == Item18Sources.Unspecified).Select(v => v.ToString()).FirstOrDefault();
            if (defaultPredefined == null)
            {
                defaultPredefined = "";
            }

            // Two entries with the same non-Unspecified source make ToDictionary throw an
            // ArgumentException.
            Dictionary<Item18Sources, String> predefined = entries.Where(v => v.Source != Item18Sources.Unspecified).ToDictionary(v => v.Source, v => v.ToString());

            // Example: disabledFields ["DOF"] makes the DOF item not deletable and leaves every
            // other item deletable.
            bool isDeletable = (disabledFields == null) || !disabledFields.Any(f => f == typeof(T).Name);

            return new ASOtherInfoItem(name, defaultPredefined, predefined, tooltip, length, isDeletable);
        }

        /// <summary>
        /// Follows CreateFactoryItem step for step but builds an ASOtherAirportItem, which takes no
        /// length.
        /// </summary>
        private static ASOtherAirportItem CreateAirportItem<T>(string tooltip, Item18Container item18, List<string> disabledFields)
            where T : Item18Entry
        {

            List<T> entries = item18.GetAll<T>();
            String name = typeof(T).Name;
            String defaultPredefined = entries.Where(v => v.Source == Item18Sources.Unspecified).Select(v => v.ToString()).FirstOrDefault();
            if (defaultPredefined == null)
            {
                defaultPredefined = "";
            }

            // The same one-entry-per-source rule as in CreateFactoryItem holds here.
            Dictionary<Item18Sources, String> predefined = entries.Where(v => v.Source != Item18Sources.Unspecified).ToDictionary(v => v.Source, v => v.ToString());

            bool isDeletable = (disabledFields == null) || !disabledFields.Any(f => f == typeof(T).Name);

            return new ASOtherAirportItem(name, defaultPredefined, predefined, tooltip, isDeletable);
        }

    }
}
