/*
 * Validates NAT track tokens such as NATA, using the same neighbour rules as airways, but adds no
 * points to the graph. The previous element must exist and be a point or rule. The next element
 * must exist and look like a point identifier. A valid track without a suffix is typed Track and
 * the offset moves forward by one. Tokens that do not match return the result unchanged.
 */
using SelnoTix.Utility.AtcRouteResolver.Contract;
using SelnoTix.Utility.AtcRouteResolver.Graph;
using SelnoTix.Utility.AtcRouteResolver.Models;
using System.Text.RegularExpressions;

namespace SelnoTix.Utility.AtcRouteResolver
{
    /// <summary>
    /// Handler of the <c>NAT track</c> element.
    /// </summary>
    internal class AtcElementHandlerNatTrack : AtcElementHandlerBase, IAtcElementHandlerNatTrack
    {
        /// <summary>
        /// Matches NAT followed by exactly one letter, in any case: NATA and natb match, NATAB and
        /// NAT1 do not.
        /// </summary>
        private static readonly Regex rexNatTrack = new Regex(@"^NAT[A-Z]$",
            RegexOptions.Compiled | RegexOptions.IgnoreCase);

        private readonly INavLookupService navLookupService;
        public AtcElementHandlerNatTrack(INavLookupService navLookupService)
        {
            this.navLookupService = navLookupService;
        }


        public ElementHandlingResult Handle(AtcElement current, Graph<RoutePoint> graph)
        {
            var result = new ElementHandlingResult();

            if (current == null)
            {
                return AdjustResult(result, HandlingStatus.Failed, new AtcTokenError("<UNK>",
                        "Current element in the ATC plan is not expected to be unassigned."));
            }
            else
            {
                if (rexNatTrack.IsMatch(current.Ident))
                {
                    var prevElement = current.Previous;
                    var nextElement = current.Next;

                    // Nothing before the track, or only the initial speed/altitude element, means
                    // the route would open with the track.
                    if (prevElement == null || prevElement.Type == AtcElementType.InitialSpeedAltitude)
                    {
                        return AdjustResult(result, HandlingStatus.Failed, new AtcTokenError(
                            current.Ident, "An ATC route cannot start with a NAT track identifier."));
                    }
                    else if (nextElement == null)
                    {
                        return AdjustResult(result, HandlingStatus.Failed, new AtcTokenError(
                            current.Ident, "An ATC route cannot end with a NAT track identifier."));
                    }
                    else if (prevElement.Type != AtcElementType.Point && prevElement.Type != AtcElementType.Rule)
                    {
                        return AdjustResult(result, HandlingStatus.Failed, new AtcTokenError(
                            current.Ident, "A NAT track identifier " + current.Ident + " must follow a point or a flight rule, " +
                            prevElement.Ident + " is neither."));
                    }
                    else if (!AtcElementHandlerPoint.IsMatchForPointIdentifier(nextElement.Ident))
                    {
                        // The next element is checked only by the shape of its text, using the
                        // point handler's patterns; no lookup is made.
                        return AdjustResult(result, HandlingStatus.Failed, new AtcTokenError(
                            current.Ident, "A NAT track identifier must be followed by a point, " + nextElement.Ident + " is not."));
                    }
                    else
                    {
                        if (current.Source.Length > current.Ident.Length)
                        {
                            return AdjustResult(result, HandlingStatus.Failed, new AtcTokenError(
                                current.Ident, "Speed/level change is not allowed on the NAT track element: " + current.Source + "."));
                        }
                        else
                        {
                            // Only the element's type changes; the graph is left as it was.
                            current.Type = AtcElementType.Track;
                            result.OffsetToNextElement++;
                            result.Status = HandlingStatus.FullySuccessful;
                            return result;
                        }
                    }
                }
                else
                {
                    return result;
                }
            }
        }
    }
}
