/*
 * Graph node holding a value, its own cost and its outgoing edges, plus LowestCost and From, which
 * Graph.ShortestPath overwrites on each run to record the best cost found and the predecessor on
 * that path.
 */
using System.Collections.Generic;

namespace SelnoTix.Utility.AtcRouteResolver.Graph
{
    class Node<T>
    {
        T data;
        /// <summary>
        /// Own cost of the node, added to the cost of every path that enters it.
        /// </summary>
        public double cost;
        public double LowestCost;
        public Node<T> From;

        List<Neighbour<T>> neighbours;

        public Node()
        {
            this.neighbours = new List<Neighbour<T>>();
            this.cost = 0;
            LowestCost = 0;
            From = null;
        }

        public Node(T data)
        {
            this.data = data;
            this.cost = 0;
            this.neighbours = new List<Neighbour<T>>();
            LowestCost = 0;
            From = null;
        }

        /// <summary>
        /// LowestCost starts at c, but ShortestPath resets it before use.
        /// </summary>
        public Node(T data, double c)
        {
            this.data = data;
            cost = c;
            this.neighbours = new List<Neighbour<T>>();
            LowestCost = c;
            From = null;
        }

        public T Value
        {
            get { return data; }
            set { data = value; }
        }

        public List<Neighbour<T>> Neighbours
        {
            get { return neighbours; }
            set { }
        }

        /// <summary>
        /// Adding the same node twice creates two edges to it.
        /// </summary>
        public void AddNeighbour(Node<T> node, double c)
        {
            Neighbour<T> n = new Neighbour<T>();
            n.Cost = c;
            n.Dst = node;
            neighbours.Add(n);
        }

        /// <summary>
        /// Removes only the first edge to node, compared by reference, and returns false when there
        /// is none.
        /// </summary>
        public bool RemoveNeighbour(Node<T> node)
        {
            bool removed = false;
            int count = 0;
            while (count < neighbours.Count)
            {
                if (neighbours[count].Dst == node)
                {
                    neighbours.RemoveAt(count);
                    return true;
                }
                count++;
            }

            return removed;
        }
    }
}
