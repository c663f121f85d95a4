/*
 * Holds an ordered list of map items for a route, together with two corner positions and a colour.
 * Add numbers each item from a running counter before appending it, and both AddRange overloads go
 * through Add, so items added by those paths get consecutive MapId values starting at 1. The list
 * is created on the first Add and set to null by Clear. Count and Clone treat a null list as empty
 * or absent. Each method after the constructors rethrows failures as a new Exception that carries
 * the caught one as its inner exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.MapItems;
using System.Drawing;

namespace PPSData
{
	public class clsRouteObjects
	{
		public List<clsMapItem> Items { get; set; }
		public clsPosition TopRightPosition { get; set; }
		public clsPosition BottomLeftPosition { get; set; }
		public Color RouteColor { get; set; }
		
		/// <summary>
		/// Next MapId to hand out. Clear does not reset it, so numbering carries on: three adds,
		/// then Clear, then one more add gives that item MapId 4.
		/// </summary>
		long _nextId = 1;

		public clsRouteObjects()
		{
		}

		public clsRouteObjects(clsPosition BottomLeft, clsPosition TopRight):this()
		{
			BottomLeftPosition = BottomLeft;
			TopRightPosition = TopRight;
		}

		public void Add(clsMapItem MI)
		{
			try
			{
				if (MI != null)
				{
					MI.MapId = (int)_nextId;
					_nextId = _nextId + 1;
					if (Items == null)
					{
						Items = new List<clsMapItem>();
					}
					Items.Add(MI);
				}
			}
			catch (Exception ex)
			{
				throw new Exception ("Map - clsMap", ex);
			}
		}

		public void AddRange(List<clsMapItem> List)
		{
			try
			{
				foreach (clsMapItem MI in List)
				{
					if (MI != null)
					{
						Add(MI);
					}
				}
			}
			catch (Exception ex)
			{
				throw new Exception("Map - clsMap", ex);
			}
		}

        public void AddRange(Hashtable List)
        {
            try
            {
                foreach (clsMapItem MI in List.Values)
                {
                    if (MI != null)
                    {
                        Add(MI);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        public void Insert(int Index, clsMapItem MI)
		{
			try
			{
				// Does nothing while the list is null. No MapId is assigned, so an inserted item
				// keeps whatever MapId it already carries.
				if (Items != null)
				{
					Items.Insert(Index, MI);
				}
			}
			catch (Exception ex)
			{
                throw new Exception("Map - clsMap", ex);
			}
		}

		public void RemoveAt(int Index)
		{
			try
			{
				if (Items != null)
				{
					Items.RemoveAt(Index);
				}
			}
			catch (Exception ex)
			{
                throw new Exception("Map - clsMap", ex);
			}
		}

		public void RemoveLast()
		{
			try
			{
				if (Items != null)
				{
					// On an existing but empty list, Count - 1 is -1, so RemoveAt throws and the
					// error is rethrown wrapped.
					Items.RemoveAt(Items.Count - 1);
				}
			}
			catch (Exception ex)
			{
                throw new Exception("Map - clsMap", ex);
			}
		}

		public void Clear()
		{
			try
			{
				// Discards the list rather than emptying it; a later Add creates a new one.
				Items = null;
			}
			catch (Exception ex)
			{
                throw new Exception("Map - clsMap", ex);
			}
		}

		public int Count()
		{
			try
			{
				if (Items == null)
				{
					return 0;
				}
				else
				{
					return Items.Count;
				}
			}
			catch (Exception ex)
			{
                throw new Exception("Map - clsMap", ex);
			}
		}

		public List<clsMapItem> Clone()
		{
			try
			{
				if (Items != null)
				{
					// GetRange returns a new list holding the same item references. Adding to or
					// removing from the copy leaves Items unchanged, but changes made to the items
					// themselves are shared.
					return Items.GetRange(0, Items.Count);
				}
				else
				{
					return null;
				}
			}
			catch (Exception ex)
			{
                throw new Exception("Map - clsMap", ex);
			}
		}

		public bool Contains(clsMapItem MapItem)
		{
			bool functionReturnValue = false;
			try
			{
				if (Items != null)
				{
	                foreach (clsMapItem MI in Items)
					{
						// Items with no position are skipped, so they never count as contained.
						if (MI.Position != null)
						{
							// An item matches when its Id equals the given Id, with null counting
							// as empty, and GCDistanceTo between the two positions is below 1. The
							// single & evaluates the distance even when the ids differ.
							if ((MI.Id ?? "") == (MapItem.Id ?? "") & MI.Position.GCDistanceTo(MapItem.Position) < 1)
							{
								functionReturnValue = true;
								break;
							}
						}
					}
				}
				return functionReturnValue;
			}
			catch (Exception ex)
			{
                throw new Exception("Map - clsMap", ex);
			}
		}

		public bool ContainsId(string Id)
		{
			try
			{
				if (Items != null)
				{
					foreach (clsMapItem MI in Items)
					{
						// Only ids are compared, with null counting as empty, so a null Id matches
						// an item whose Id is empty.
						if ((MI.Id ?? "") == (Id ?? ""))
						{
							return true;
						}
					}
				}
			}
			catch (Exception ex)
			{
                throw new Exception("Map - clsMap", ex);
			}
            return false;
		}
	}
}
