/*
 * An observable list of ETOPS areas kept in ascending order by EtopsArea.CompareTo. The
 * constructor wraps each name with false as the second argument. Insertions keep the order only if
 * the list is already sorted, because items are added in their input order.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SelnoTix.EtopsAreaManager
{
    public class EtopsAreas : ObservableCollection<EtopsArea>
    {
        #region constructors

        public EtopsAreas(IEnumerable<string> areas)
        {
            // parse areas
            if (areas == null)
            {
                // A null input leaves the collection empty.
                return;
            }

            // create all areas
            foreach (var area in areas)
            {
                Add(new EtopsArea(area, false));
            }
        }

        #endregion

        #region methods

        public void InsertSorted(EtopsArea area)
        {
            // Linear scan. Example: for [A, C], inserting B compares A (less) and then C (not
            // smaller), so B goes in at index 1. An equal item goes before existing equal items.
            for (var c = 0; c < Count; ++c)
            {
                // insert before first item that is not smaller
                if (this[c].CompareTo(area) >= 0)
                {
                    Insert(c, area);
                    return;
                }
            }

            // otherwise add to back
            Add(area);
        }

        public void ReplaceSorted(EtopsArea replaceItem, EtopsArea newItem)
        {
            // If replaceItem is missing, Remove returns false and nothing is removed, but newItem
            // is still inserted.
            Remove(replaceItem);
            InsertSorted(newItem);
        }

        #endregion
    }
}
