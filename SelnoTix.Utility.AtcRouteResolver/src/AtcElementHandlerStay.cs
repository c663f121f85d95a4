/*
 * Validates a STAY token and, when it is valid, writes the stay text onto the route graph. A STAY
 * is rejected when it is first in the route, when it does not fit STAYd/dddd, when it does not
 * follow a Point or Rule element, or when its raw Source carries extra text. On success the
 * element is marked Stay and the offset advances by one. A token that does not start with STAY
 * gets the default result. IsStay lets the SID and STAR handlers exclude stay tokens from their
 * fallback branches.
 */
using System;
using System.Text.RegularExpressions;

using SelnoTix.Utility.AtcRouteResolver.Contract;
using SelnoTix.Utility.AtcRouteResolver.Graph;
using SelnoTix.Utility.AtcRouteResolver.Models;


namespace SelnoTix.Utility.AtcRouteResolver
{
	internal class AtcElementHandlerStay : AtcElementHandlerBase, IAtcElementHandlerStay, IAtcElementHandlerCommon
	{
		private static readonly Regex rexStay = new Regex("^STAY[0-9]/[0-9]{4}$", RegexOptions.Compiled | RegexOptions.IgnoreCase);

		public ElementHandlingResult Handle(AtcElement current, Graph<RoutePoint> graph)
		{
			var result = new ElementHandlingResult();
			if (current == null)
			{
				return AdjustResult(result, HandlingStatus.Failed,
					new AtcTokenError("<UNK>", "Current element in the ATC plan is not expected to be unassigned."));
			}

            // This prefix test is case-sensitive while rexStay ignores case, so a lower-case stay
            // token bypasses this branch entirely.
            if (current.Ident.StartsWith("STAY"))
			{
				AtcElement previous = current.Previous;

				if (previous == null)
				{
					return AdjustResult(result, HandlingStatus.Failed,
						new AtcTokenError(current.Ident, "An ATC route cannot start with a STAY element."));
				}

				if (!rexStay.IsMatch(current.Ident))
				{
					return AdjustResult(result, HandlingStatus.Failed,
						new AtcTokenError(current.Ident, "Incorrect STAY format in " + current.Source + ". Expecting 'STAYd/dddd'."));
				}
				else if (previous.Type != AtcElementType.Point && previous.Type != AtcElementType.Rule)
				{
					return AdjustResult(result, HandlingStatus.Failed,
						new AtcTokenError(current.Ident, "STAY must follow a point or a flight rule, " + previous.Ident + " is neither."));
				}
				else if (current.Source.Length > current.Ident.Length)
				{
					return AdjustResult(result, HandlingStatus.Failed,
						new AtcTokenError(current.Ident, "Speed/level change is not allowed on the STAY element: " + current.Source + "."));
				}
                AddStay(current.Ident,graph);
                current.Type = AtcElementType.Stay;

				result.OffsetToNextElement = result.OffsetToNextElement + 1;
				result.Status = HandlingStatus.FullySuccessful;
			}

			return result;
		}

        /// <summary>
        /// Sets StayInfo on every node that BuildExtendList returns, not only on the node added
        /// most recently.
        /// </summary>
        private void AddStay(string stay, Graph<RoutePoint> graph)
        {
            var points = graph.BuildExtendList();
           
            foreach (var child in points)
            {
                child.Value.StayInfo = stay;
            }
        }

        public static bool IsStay(string atcItem)
        {
            return rexStay.IsMatch(atcItem);
        }
    }
}
