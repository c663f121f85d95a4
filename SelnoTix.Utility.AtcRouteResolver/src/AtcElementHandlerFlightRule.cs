using SelnoTix.Utility.AtcRouteResolver.Contract;
using SelnoTix.Utility.AtcRouteResolver.Graph;
using SelnoTix.Utility.AtcRouteResolver.Models;

namespace SelnoTix.Utility.AtcRouteResolver
{
    /// <summary>
    /// Handler of the <c>flight rule</c> element.
    /// </summary>
    internal class AtcElementHandlerFlightRule : AtcElementHandlerBase, IAtcElementHandlerFlightRule
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AtcElementHandlerFlightRule"/> class.
        /// </summary>
        public AtcElementHandlerFlightRule()
        {
        }

        /// <summary>
        /// Handles the given ATC element as a flight rule. <br></br>
        /// Currently supported values: <c>VFR</c>, <c>IFR</c>, <c>OAT</c> or <c>GAT</c>.
        /// </summary>
        /// <param name="current">Current ATC element to be handled.</param> 
        /// <param name="graph">Graph instance accumulating the results of parsing the ATC plan.</param>
        /// <returns>The result of the handling (i.e. a combination of the <see cref="HandlingStatus"/> and a <see cref="AtcTokenError"/>).</returns>
        public ElementHandlingResult Handle(AtcElement current, Graph<RoutePoint> graph)
        {
            // Returns an empty result with default status when the element is not a flight rule,
            // so other handlers can try it.
            var result = new ElementHandlingResult();

            if (current == null)
            {
                return AdjustResult(result, HandlingStatus.Failed, new AtcTokenError("<UNK>",
                        "Current element in the ATC plan is not expected to be unassigned."));
            }
            else
            {
                if (IsFlightRule(current.Ident))
                {
                    var prevElement = current.Previous;
                    // Covers a missing previous element too: null?.Type is null, which is not
                    // Point, so a rule at the start fails.
                    if (prevElement?.Type != AtcElementType.Point)
                    {
                        return AdjustResult(result, HandlingStatus.Failed, new AtcTokenError(
                            current.Ident, "Flight rule must follow a point."));
                    }
                    else
                    {
                        // A source longer than the identifier carries a speed or level suffix,
                        // which this element may not have.
                        if (current.Source.Length > current.Ident.Length)
                        {
                            return AdjustResult(result, HandlingStatus.Failed, new AtcTokenError(
                                current.Ident, "Speed/level change is not allowed on the flight rule element: " + current.Source + "."));
                        }
                        else
                        {
                            AddFlightRule(current.Ident, graph);

                            current.Type = AtcElementType.Rule;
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

        /// <summary>
        /// Appends the specified flight rule to each node in the <paramref name="graph"/>.
        /// </summary>
        /// <param name="rule">Flight rule that need to be added.</param>
        /// <param name="graph">Graph instance accumulating the results of parsing the ATC plan.</param>
        public void AddFlightRule(string rule, Graph<RoutePoint> graph)
        {
            // Overwrites the rule on every node BuildExtendList returns, so the latest rule wins
            // for those points.
            foreach (var node in graph.BuildExtendList())
            {
                node.Value.FlightRule = rule;
            }
        }

        public static bool IsFlightRule(string atcItem)
        {
            // The match is exact and case-sensitive; "ifr" is not treated as a flight rule.
            return atcItem == "VFR" || atcItem == "IFR" || atcItem == "OAT" || atcItem == "GAT";
        }
    }
}
