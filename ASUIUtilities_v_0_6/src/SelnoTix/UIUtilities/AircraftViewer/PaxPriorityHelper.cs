/*
 * Assigns and repairs the priority strings on passenger compartments for a load strategy: numbers
 * from 1 for sequential loading, letters from 'A' for even spreading, and empty for best CG. Both
 * ranked strategies run two passes. A repair pass rewrites duplicate or overflowing priorities in
 * ascending order. A fill pass then gives compartments with no priority the next free values, or
 * renumbers every compartment from the start when the free range is too short.
 */
using System.Collections.Generic;
using System.Linq;
using SelnoTix.UIUtilities.AircraftViewer.AircraftData;
using SelnoTix.UIUtilities.AircraftViewer.MassAndBalance;

namespace SelnoTix.UIUtilities.AircraftViewer
{
	public class PaxPriorityHelper
	{
		/// <summary>
		/// Changes priorities in place on the list's items. Nothing happens for a strategy value
		/// the switch does not handle.
		/// </summary>
		public static void UpdatePriority(
			List<IAircraftPaxCompartmentSpecification> paxCompartments,
			AircraftViewerPaxLoadStrategy paxLoadStrategy)
		{
			if (paxCompartments == null || !paxCompartments.Any())
			{
				return;
			}

			switch (paxLoadStrategy)
			{
				case AircraftViewerPaxLoadStrategy.Sequential:
					UpdateSequentialPriority(paxCompartments);
					break;
				case AircraftViewerPaxLoadStrategy.EvenlySpread:
					UpdateEvenlySpreadPriority(paxCompartments);
					break;
				case AircraftViewerPaxLoadStrategy.BestCG:
					UpdateBestCGPriority(paxCompartments);
					break;
			}
		}

		public static void UpdateBestCGPriority(List<IAircraftPaxCompartmentSpecification> paxCompartments)
		{
			// Not longer a priority here for best result
			foreach (var paxCompartment in paxCompartments)
			{
				// Clears every priority, so the best-CG strategy carries no ranking.
				paxCompartment.Priority = "";
			}
		}

		public static void UpdateEvenlySpreadPriority(List<IAircraftPaxCompartmentSpecification> paxCompartments)
		{
			// The repair runs first because the fill only adds letters after the highest existing
			// one, so any duplicates would otherwise remain.
			FixEvenlySpreadDuplicatePriorities(paxCompartments);

			// if there are no pax compartment with empty priority
			var compartmentsWithEmptyPriority = paxCompartments
				.Where(p => string.IsNullOrEmpty(p.Priority))
				.OrderBy(p => p.Id)
				.ToList();

			if (compartmentsWithEmptyPriority.Count == 0)
			{
				return;
			}

			var compartmentWithPriority = paxCompartments
				.Where(p => !string.IsNullOrEmpty(p.Priority))
				.OrderBy(p => GetAsciiCode(p.Priority))
				.ThenBy(p => p.Id)
				.ToList();

			// 64 is the code just before 'A', so when nothing has a priority the first empty
			// compartment gets 'A'.
			var maxAsciiCodePriority = compartmentWithPriority.Any()
				? GetAsciiCode(compartmentWithPriority.Max(p => p.Priority))
				: 64;

			// The test is strict against 'Z' (90). With highest 'C' (67) and three empty
			// compartments, 67 < 87, so they get D, E and F in Id order. With highest 'X' (88) and
			// two empty ones, 88 < 88 fails and everything is renumbered.
			if (maxAsciiCodePriority < 90 - compartmentsWithEmptyPriority.Count())
			{
				for (int i = 0; i < compartmentsWithEmptyPriority.Count(); i++)
				{
					maxAsciiCodePriority++;
					compartmentsWithEmptyPriority[i].Priority = GetChar(maxAsciiCodePriority);
				}
			}
			else
			{
				// Renumbers from 'A'. The empty compartments, in Id order, are appended to the
				// already letter-then-Id sorted list, so existing relative order is kept and the
				// empty ones come last.
				maxAsciiCodePriority = 64 + 1;

				var sortedCompartments = compartmentWithPriority;
				sortedCompartments.AddRange(compartmentsWithEmptyPriority);

				for (int j = 0; j < sortedCompartments.Count(); j++)
				{
					sortedCompartments[j].Priority = GetChar(maxAsciiCodePriority);
					maxAsciiCodePriority++;
				}
			}
		}

		/// <summary>
		/// Assign hour priority where it is duplicate
		/// example : A,A,B,B,B,C,D;
		/// A,B,C,D,E,F,G
		/// </summary>
		/// <param name="paxCompartments"></param>
		private static void FixEvenlySpreadDuplicatePriorities(List<IAircraftPaxCompartmentSpecification> paxCompartments)
		{
			// Returns early when no two non-empty priorities are equal as strings.
			if (paxCompartments.Count(p => !string.IsNullOrEmpty(p.Priority))
			    == paxCompartments.Where(p => !string.IsNullOrEmpty(p.Priority)).Select(p => p.Priority).Distinct().Count())
			{
				return;
			}

			var validPriorities = paxCompartments
				.Where(p => !string.IsNullOrEmpty(p.Priority))
				.OrderBy(p => GetAsciiCode(p.Priority))
				.ThenBy(p => p.Id)
				.ToList();

			int maxPriority;
			var prioritiesProcesed = new List<int>();
			var idx = 1;
			// Walks the compartments in letter then Id order. Any over an empty list is false, so
			// the first compartment keeps its letter. A later one that repeats a seen letter, or
			// whose letter plus the count still to come passes 'Z', becomes one above the highest
			// processed. A,A,B,B,B,C,D becomes A,B,C,D,E,F,G.
			foreach (var paxCompartment in validPriorities)
			{
				var remainingCompartments = validPriorities.Count - idx;
				var priority = GetAsciiCode(paxCompartment.Priority);
				if (prioritiesProcesed.Any(c => c == priority || priority + remainingCompartments > 90))
				{
					maxPriority = prioritiesProcesed.Max() + 1;
					paxCompartment.Priority = GetChar(maxPriority);
				}

				maxPriority = GetAsciiCode(paxCompartment.Priority);
				prioritiesProcesed.Add(maxPriority);

				idx++;
			}
		}

		#region Sequential Priority assignment

		public static void UpdateSequentialPriority(List<IAircraftPaxCompartmentSpecification> paxCompartments)
		{
			FixSequentialDuplicatePriorities(paxCompartments);

			// if there are no pax compartment with empty priority
			var compartmentsWithEmptyPriority = paxCompartments
				.Where(p => string.IsNullOrEmpty(p.Priority))
				.OrderBy(p => p.Id)
				.ToList();

			if (compartmentsWithEmptyPriority.Count == 0)
			{
				return;
			}

			var compartmentWithPriority = paxCompartments
				.Where(p => !string.IsNullOrEmpty(p.Priority))
				.OrderBy(p => GetIntegerPriority(p.Priority))
				.ThenBy(p => p.Id)
				.ToList();

			// Starts from 0 when nothing has a priority, so the first empty compartment gets 1.
			int maxNumericPriority = compartmentWithPriority.Any() ? compartmentWithPriority.Max(p => GetIntegerPriority(p.Priority)) : 0;

			// This is the same strict test against 10. With highest 7 and two empty compartments,
			// they get 8 and 9; with highest 8 and two empty ones, everything is renumbered from
			// 1.
			if (maxNumericPriority < 10 - compartmentsWithEmptyPriority.Count())
			{
				for (int i = 0; i < compartmentsWithEmptyPriority.Count(); i++)
				{
					maxNumericPriority++;
					compartmentsWithEmptyPriority[i].Priority = maxNumericPriority.ToString();
				}
			}
			else
			{
				// Renumbers from 1, with existing priorities first in their sorted order and the
				// empty ones appended by Id.
				maxNumericPriority = 1;

				var sortedCompartments = compartmentWithPriority;
				sortedCompartments.AddRange(compartmentsWithEmptyPriority);

				for (int j = 0; j < sortedCompartments.Count(); j++)
				{
					sortedCompartments[j].Priority = maxNumericPriority.ToString();
					maxNumericPriority++;
				}
			}
		}

		/// <summary>
		/// Assign hour priority where it is duplicate
		/// example : 1,1,2,2,2,3,3;
		/// 1,2,3,4,5,6,7
		/// </summary>
		/// <param name="paxCompartments"></param>
		private static void FixSequentialDuplicatePriorities(List<IAircraftPaxCompartmentSpecification> paxCompartments)
		{
			if (paxCompartments.Count(p => !string.IsNullOrEmpty(p.Priority))
			    == paxCompartments.Where(p => !string.IsNullOrEmpty(p.Priority)).Select(p => p.Priority).Distinct().Count())
			{
				return;
			}

			var validPriorities = paxCompartments
				.Where(p => !string.IsNullOrEmpty(p.Priority))
				.OrderBy(p => GetIntegerPriority(p.Priority))
				.ThenBy(p => p.Id)
				.ToList();

			int maxNumericPriority;
			var prioritiesProcesed = new List<int>();
			var idx = 1;
			foreach (var paxCompartment in validPriorities)
			{
				var remainingCompartments = validPriorities.Count - idx;
				var priority = GetIntegerPriority(paxCompartment.Priority);
				// This is the same walk as the letter version, capped at 9. With 1,1,2, the second
				// 1 becomes 2 and the 2 then becomes 3.
				if (prioritiesProcesed.Any(c => c == priority || priority + remainingCompartments > 9))
				{
					maxNumericPriority = prioritiesProcesed.Max() + 1;
					paxCompartment.Priority = maxNumericPriority.ToString();
				}

				maxNumericPriority = GetIntegerPriority(paxCompartment.Priority);
				prioritiesProcesed.Add(maxNumericPriority);

				idx++;
			}
		}

		private static int GetIntegerPriority(string priority)
		{
			// TryParse leaves 0 for text that is not an integer, so such a priority sorts first
			// and counts as 0.
			int.TryParse(priority, out var numericPriority);
			return numericPriority;
		}

		#endregion
		
		private static int GetAsciiCode(string priority)
		{
			// Only the first character after trimming and upper-casing counts, so 'b' and 'B' both
			// give 66.
			return priority.Trim().ToUpper().ToCharArray()[0];
		}

		private static string GetChar(int asciiCode)
		{
			return ((char)asciiCode).ToString();
		}
	}
}
