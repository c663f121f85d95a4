/*
 * Builds a layered directed graph of route candidates and finds its cheapest path. Each
 * AddNextStep links every current leaf, a node with no outgoing edges, to the step's new nodes,
 * which then become the leaves for the next step; RemoveLastStep deletes the current leaves and
 * edges into them. ShortestPath runs Dijkstra's algorithm from the first node added to the last
 * one, summing node and edge costs from the supplied calculators.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelnoTix.Utility.AtcRouteResolver.Graph
{
    class Graph<T>
    {
        /// <summary>
        /// Cost of the edge from src to dst, evaluated once when the edge is created.
        /// </summary>
        public delegate double EdgeCostCalculator(T src, T dst);

        /// <summary>
        /// Cost of a node, evaluated once at creation; chain nodes from the list-of-lists overload
        /// skip it and get 0.
        /// </summary>
        public delegate double NodeCostCalculator(T node);

        List<Node<T>> nodes;
        EdgeCostCalculator CalculateEdgeCost;
        NodeCostCalculator CalculateNodeCost;

        double DefaultEdgeCost(T src, T dst)
        {
            return 0;
        }

        double DefaultNodeCost(T node)
        {
            return 0;
        }

        public Graph()
        {
            nodes = new List<Node<T>>();
            CalculateEdgeCost = new EdgeCostCalculator(this.DefaultEdgeCost);
            CalculateNodeCost = new NodeCostCalculator(this.DefaultNodeCost);
        }

        public Graph(EdgeCostCalculator ECC, NodeCostCalculator NCC)
        {
            nodes = new List<Node<T>>();
            CalculateEdgeCost = new EdgeCostCalculator(ECC);
            CalculateNodeCost = new NodeCostCalculator(NCC);
        }

        /// <summary>
        /// Returns the current leaves, newest first; on an empty graph it returns nothing, so the
        /// first step's nodes get no incoming edges.
        /// </summary>
        public List<Node<T>> BuildExtendList()
        {
            List<Node<T>> L = new List<Node<T>>();
            var index = nodes.Count;

            while (index > 0)
            {
                if (nodes[index - 1].Neighbours.Count == 0)
                {
                    L.Add(nodes[index - 1]);
                }
                index--;
            }

            return L;
        }

        public void AddNextStep(T element)
        {
            // Leaves are collected before the new node is added, so it never gets an edge to
            // itself.
            List<Node<T>> extandList = BuildExtendList();

            Node<T> node = new Node<T>(element, CalculateNodeCost(element));
            nodes.Add(node);

            foreach (Node<T> n in extandList)
            {
                double cost = CalculateEdgeCost(n.Value, element);
                n.AddNeighbour(node, cost);
            }
        }

        public void AddNextStep(IEnumerable<T> list)
        {
            // Collected once up front, so nodes added in this step are linked only from earlier
            // leaves, never from each other.
            List<Node<T>> extandList = BuildExtendList();

            foreach (T e in list)
            {
                Node<T> node = new Node<T>(e, CalculateNodeCost(e));
                nodes.Add(node);

                foreach (Node<T> n in extandList)
                {
                    double cost = CalculateEdgeCost(n.Value, e);
                    n.AddNeighbour(node, cost);
                }
            }
        }

        /// <summary>
        /// Each inner list becomes a chain: its first element is linked from every current leaf,
        /// each later element from the one before, and only the chain's last node remains a leaf;
        /// empty inner lists add nothing.
        /// </summary>
        public void AddNextStep(List<List<T>> lists)
        {
            List<Node<T>> extandList = BuildExtendList();

            foreach (List<T> l in lists)
            {
                if (l.Count > 0)
                {
                    T elem = l[0];
                    Node<T> node = new Node<T>(elem, 0);
                    nodes.Add(node);

                    foreach (Node<T> n in extandList)
                    {
                        double cost = CalculateEdgeCost(n.Value, node.Value);
                        n.AddNeighbour(node, cost);
                    }

                    Node<T> tempNode = node;

                    for (int index = 1; index < l.Count; index++)
                    {
                        T temp = l[index];
                        Node<T> newNode = new Node<T>(temp, 0);
                        nodes.Add(newNode);

                        double cost = CalculateEdgeCost(tempNode.Value, newNode.Value);
                        tempNode.AddNeighbour(newNode, cost);
                        tempNode = newNode;
                    }
                }
            }
        }

        /// <summary>
        /// For each leaf, walks the node list from the end, removing one edge to that leaf from
        /// each node that has edges, and stops at the first node with edges but none to the leaf;
        /// the leaf itself is then dropped.
        /// </summary>
        public void RemoveLastStep()
        {
            List<Node<T>> extandList = BuildExtendList();

            foreach (Node<T> e in extandList)
            {
                int tmpcount = nodes.Count;
                while (tmpcount > 0)
                {
                    if (nodes[tmpcount - 1].Neighbours.Count > 0)
                    {
                        if (!nodes[tmpcount - 1].RemoveNeighbour(e))
                        {
                            break;
                        }
                    }
                    tmpcount--;
                }
                nodes.Remove(e);
            }
        }

        public List<Node<T>> Nodes
        {
            get { return nodes; }
            // The setter ignores assigned values; the getter returns the live list.
            set { }
        }

        public List<T> ShortestPath()
        {
            if (nodes.Count == 0)
            {
                return new List<T>();
            }

            var unvisited = new List<Node<T>>();

            foreach (Node<T> n in nodes)
            {
                // Costs and predecessors are reset on every call, so values from earlier runs or
                // node constructors do not carry over.
                n.LowestCost = Double.MaxValue;
                n.From = null;
                unvisited.Add(n);
            }

            // The start node's own cost counts toward every path.
            nodes[0].LowestCost = nodes[0].cost;

            while (unvisited.Count > 0)
            {
                double lowest = double.MaxValue;
                Node<T> lowestNode = null;

                foreach (Node<T> n in unvisited)
                {
                    if (n.LowestCost < lowest)
                    {
                        lowest = n.LowestCost;
                        lowestNode = n;
                    }
                }

                if (lowestNode == null)
                {
                    break;
                }

                foreach (Neighbour<T> b in lowestNode.Neighbours)
                {
                    // Path cost adds the destination's node cost and the edge cost: start cost 0,
                    // edge cost 5 and node cost 2 give 7. Dijkstra's result is only correct with
                    // non-negative costs.
                    double cost = lowest + b.Dst.cost + b.Cost;
                    if (cost < b.Dst.LowestCost)
                    {
                        b.Dst.LowestCost = cost;
                        b.Dst.From = lowestNode;
                    }
                }

                unvisited.Remove(lowestNode);
            }

            List<T> shortestPath = new List<T>();
            // If the last node was never reached, its From stays null and the returned path holds
            // only that node.
            Node<T> node = nodes.Last();
            for (; node != null; node = node.From)
            {
                shortestPath.Add(node.Value);
            }
            shortestPath.Reverse();

            return shortestPath;
        }
    }
}
