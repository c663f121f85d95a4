/*
 * Converts between a set of ticked equipment items and a code string, made by joining their Code
 * values in CodeOrder order, through one shared instance. GenerateEquipmentsCode builds the
 * string, TryParseEquipmentsCode reads one back into each item's IsSelected, and
 * TryReorderingEquipmentsCode accepts codes in any order and regenerates them in CodeOrder order.
 * Both readers use the same greedy scan and TrySelectEquipment, which rejects repeated items and,
 * unless reordering, codes out of CodeOrder. Parsing changes the passed items in place.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace SelnoTix.UIUtilities.ASEquipmentsSelector
{
    public sealed class ASEquipmentsUtility
    {
        private ASEquipmentsUtility() { }

        /// <summary>
        /// Lazy builds the single instance on first access to Instance, and its default mode lets
        /// only one thread run the factory.
        /// </summary>
        private static readonly Lazy<ASEquipmentsUtility> _lazyInstance = new Lazy<ASEquipmentsUtility>(() => new ASEquipmentsUtility());

        public static ASEquipmentsUtility Instance
        {
            get
            {
                return _lazyInstance.Value;
            }
        }

        /// <summary>
        /// A ticked 'no equipment' flag wins and gives N. Otherwise the selected items, in
        /// ascending CodeOrder, add their Code; a multiple-choice item instead adds the codes of
        /// its selected radio choices, in collection order. Example: selected items A (order 2) and
        /// C (order 0) give CA, and a null collection gives an empty string.
        /// </summary>
        public string GenerateEquipmentsCode(ObservableCollection<ASEquipSelectorItem> equipments, bool isNoneChecked)
        {
            string equipmentsCode = "";
            if (isNoneChecked)
            {
                equipmentsCode = "N";
            }
            else if(equipments != null)
            {
                foreach (ASEquipSelectorItem equip in equipments.Where(e => e.IsSelected).OrderBy(e => e.CodeOrder))
                {
                    if (equip.GetType() == typeof(ASEquipMultipleChoiceItem))
                    {
                        foreach (ASEquipSelectorItem e in (equip as ASEquipMultipleChoiceItem).RadioButtonChoices)
                        {
                            equipmentsCode += e.IsSelected ? e.Code : "";
                        }
                        continue;
                    }

                    equipmentsCode += equip.Code;
                }
            }
            return equipmentsCode;
        }

        /// <summary>
        /// Returns false and touches nothing for a null collection. A blank code deselects every
        /// item and returns true without changing isNoEquipChecked. A code of two or more
        /// characters must be made of known codes, each used once, in rising CodeOrder; any failure
        /// returns false with no item left selected.
        /// </summary>
        public bool TryParseEquipmentsCode(string equipmentsCode, ObservableCollection<ASEquipSelectorItem> equipments, ref bool isNoEquipChecked)
        {
            if (equipments == null)
            {
                return false;
            }

            if (!string.IsNullOrWhiteSpace(equipmentsCode))
            {
                char[] chars = equipmentsCode.ToCharArray();
                int prevEquipOrder = -1;

                isNoEquipChecked = false;

                // Duplicate Code values make ToDictionary throw. Every item is deselected first,
                // so only codes found in the string end up selected.
                Dictionary<string, ASEquipSelectorItem> strMap = equipments.ToDictionary(e => e.Code, e => e);
                HashSet<ASEquipSelectorItem> selectedItems = new HashSet<ASEquipSelectorItem>();
                equipments.ToList().ForEach(e => e.IsSelected = false);

                // The scan is greedy: the two characters at i are tried before the single one, and
                // a two-character match skips the next character. Example: with A (order 1), BC
                // (order 2) and D (order 3), ABCD matches A, then BC, then D, since the last pair
                // is just D; DA fails because order 1 does not follow 3.
                if (chars.Length > 1)
                {
                    for (int i = 0; i < chars.Length; ++i)
                    {
                        string currChar = chars[i].ToString();
                        string nextChar = i + 1 < chars.Length ? chars[i + 1].ToString() : "";
                        string combinationStr = currChar + nextChar;
                        ASEquipSelectorItem foundEquipment = null;
                        if (strMap.TryGetValue(combinationStr, out foundEquipment))
                        {
                            if (TrySelectEquipment(foundEquipment, selectedItems, ref prevEquipOrder))
                                i++;
                            else
                                return false;
                        }
                        else
                        {
                            if (strMap.TryGetValue(currChar, out foundEquipment))
                            {
                                if (!TrySelectEquipment(foundEquipment, selectedItems, ref prevEquipOrder))
                                    return false;
                            }
                            else
                            {
                                selectedItems.ToList().ForEach(e => e.IsSelected = false);
                                return false;
                            }
                        }
                    }
                }
                else
                {
                    // A single character selects the matching item, or sets the 'no equipment'
                    // flag for N (which is special only here). Any other character leaves all
                    // items deselected and still returns true.
                    string currChar = chars[0].ToString();
                    ASEquipSelectorItem foundEquipment = null;
                    if (strMap.TryGetValue(currChar, out foundEquipment))
                    {
                        foundEquipment.IsSelected = true;
                    }
                    else
                    if(currChar == "N")
                    {
                        isNoEquipChecked = true;
                    }
                }
            }
            else
                equipments.ToList().ForEach(e => e.IsSelected = false);
            return true;
        }

        /// <summary>
        /// Operator precedence reads the test as not-yet-chosen &amp;&amp; (order &gt; previous |
        /// allowReordering), so reordering drops only the ordering check, never the repeat check.
        /// On success the item's order becomes the bar for the next one; on failure every item
        /// chosen so far is deselected.
        /// </summary>
        private bool TrySelectEquipment(ASEquipSelectorItem chosenEquipment, HashSet<ASEquipSelectorItem> selectedEquipments, ref int previousEquipOrder, bool allowReordering = false)
        {
            if (!selectedEquipments.Contains(chosenEquipment) && chosenEquipment.CodeOrder > previousEquipOrder | allowReordering)
            {
                chosenEquipment.IsSelected = true;
                selectedEquipments.Add(chosenEquipment);
                previousEquipOrder = chosenEquipment.CodeOrder;
                return true;
            }
            selectedEquipments.ToList().ForEach(e => e.IsSelected = false);
            return false;
        }

        /// <summary>
        /// Builds a new collection holding each item's Clone in the same order.
        /// </summary>
        internal ObservableCollection<ASEquipSelectorItem> Clone(ObservableCollection<ASEquipSelectorItem> equipments)
        {
            ObservableCollection<ASEquipSelectorItem> clone = new ObservableCollection<ASEquipSelectorItem>();
            equipments.ToList().ForEach(e => clone.Add(e.Clone()));
            return clone;
        }

        /// <summary>
        /// Runs the same scan as TryParseEquipmentsCode but lets codes come in any order, then
        /// regenerates the code from the resulting ticks. So DA, with A (order 1) and D (order 3),
        /// succeeds as AD. The items stay ticked as parsed, and a lone N yields N.
        /// </summary>
        public ReorderEquipmentsCodeResult TryReorderingEquipmentsCode(string equipmentsCode, ObservableCollection<ASEquipSelectorItem> equipments)
        {
            if (equipments == null)
            {
                return new ReorderEquipmentsCodeResult()
                {
                    Succeeded = false
                };
            }

            bool isNoEquipChecked = false;
            if (!string.IsNullOrWhiteSpace(equipmentsCode))
            {
                char[] chars = equipmentsCode.ToCharArray();
                int prevEquipOrder = -1;

                Dictionary<string, ASEquipSelectorItem> strMap = equipments.ToDictionary(e => e.Code, e => e);
                HashSet<ASEquipSelectorItem> selectedItems = new HashSet<ASEquipSelectorItem>();
                equipments.ToList().ForEach(e => e.IsSelected = false);

                if (chars.Length > 1)
                {
                    for (int i = 0; i < chars.Length; ++i)
                    {
                        string currChar = chars[i].ToString();
                        string nextChar = i + 1 < chars.Length ? chars[i + 1].ToString() : "";
                        string combinationStr = currChar + nextChar;
                        ASEquipSelectorItem foundEquipment = null;
                        if (strMap.TryGetValue(combinationStr, out foundEquipment))
                        {
                            if (TrySelectEquipment(foundEquipment, selectedItems, ref prevEquipOrder, allowReordering: true))
                                i++;
                            else
                                return new ReorderEquipmentsCodeResult()
                                {
                                    Succeeded = false
                                };
                        }
                        else
                        {
                            if (strMap.TryGetValue(currChar, out foundEquipment))
                            {
                                if (!TrySelectEquipment(foundEquipment, selectedItems, ref prevEquipOrder, allowReordering: true))
                                    return new ReorderEquipmentsCodeResult()
                                    {
                                        Succeeded = false
                                    };
                            }
                            else
                            {
                                selectedItems.ToList().ForEach(e => e.IsSelected = false);
                                return new ReorderEquipmentsCodeResult() { Succeeded = false };
                            }
                        }
                    }
                }
                else
                {
                    string currChar = chars[0].ToString();
                    ASEquipSelectorItem foundEquipment = null;
                    if (strMap.TryGetValue(currChar, out foundEquipment))
                    {
                        foundEquipment.IsSelected = true;
                    }
                    else
                    if (currChar == "N")
                    {
                        isNoEquipChecked = true;
                    }
                }
            }
            else
                equipments.ToList().ForEach(e => e.IsSelected = false);

            return new ReorderEquipmentsCodeResult()
            {
                Succeeded = true,
                EquipmentsCode = GenerateEquipmentsCode(equipments, isNoEquipChecked)
            };
        }
    }

    /// <summary>
    /// Outcome of TryReorderingEquipmentsCode; EquipmentsCode is set only on success, so it is null
    /// whenever Succeeded is false.
    /// </summary>
    public class ReorderEquipmentsCodeResult
    {
        public bool Succeeded { get; set; }
        public string EquipmentsCode { get; set; }
    }
}
