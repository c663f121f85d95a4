/*
 * Validates the literal DCT token between route points and records it without adding anything to
 * the graph. An element before DCT, if any, must already be typed as a point or rule. An element
 * after it, if any, must look like a point identifier. A valid DCT without a suffix is typed DCT
 * and the offset moves forward by one. Any other token returns the result unchanged.
 */
using SelnoTix.Utility.AtcRouteResolver.Contract;
using SelnoTix.Utility.AtcRouteResolver.Graph;
using SelnoTix.Utility.AtcRouteResolver.Models;

namespace SelnoTix.Utility.AtcRouteResolver
{
    /// <summary>
    /// Handler of the <c>DCT</c> element.
    /// </summary>
    internal class AtcElementHandlerDct : AtcElementHandlerBase, IAtcElementHandlerDct
    {
        private readonly INavLookupService navLookupService;
        public AtcElementHandlerDct(INavLookupService navLookupService)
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
                if (current.Ident == "DCT")
                {
                    var prevElement = current.Previous;
                    var nextElement = current.Next;

                    // A missing neighbour passes both checks, so DCT at either end of the plan is
                    // accepted here.
                    if (prevElement != null && prevElement.Type != AtcElementType.Point && 
                        prevElement.Type != AtcElementType.Rule)
                    {
                        return AdjustResult(result, HandlingStatus.Failed, new AtcTokenError(
                            current.Ident, "A DCT identifier must follow a point or a flight rule, " + prevElement.Ident + " is neither."));
                    }
                    else if (nextElement != null && !AtcElementHandlerPoint.IsMatchForPointIdentifier(nextElement.Ident))
                    {
                        // The next element is checked only for the shape of its text, because it
                        // has not been handled yet and has no type.
                        return AdjustResult(result, HandlingStatus.Failed, new AtcTokenError(
                            current.Ident, "A DCT identifier must be followed by a point, " + nextElement.Ident + " is not."));
                    }
                    else
                    {
                        // Any text attached beyond "DCT" itself, such as a speed/level suffix, is
                        // rejected.
                        if (current.Source.Length > current.Ident.Length)
                        {
                            return AdjustResult(result, HandlingStatus.Failed, new AtcTokenError(
                                current.Ident, "Speed/level change is not allowed on the DCT identifier: " + current.Source + "."));
                        }
                        else
                        {
                            current.Type = AtcElementType.DCT;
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
