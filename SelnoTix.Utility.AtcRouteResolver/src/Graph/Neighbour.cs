/*
 * Directed edge to a destination node with the cost of traversing it.
 */
namespace SelnoTix.Utility.AtcRouteResolver.Graph
{
    class Neighbour<T>
    {
        public Node<T> Dst;
        public double Cost;
    }
}
