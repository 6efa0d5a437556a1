using System;
using System.Collections.Generic;

namespace KDTree
{
    /// <summary>
    /// A k-d tree of points with a value each. Every node holds one point and splits its subtree on
    /// one axis (cycling with depth), and keeps the box around all points below it so a search can
    /// skip subtrees that cannot hold a closer point.
    /// </summary>
    public class KDTree<T>
    {
        private class Node
        {
            public double[] Point;
            public T Value;
            public int Axis;
            public Node Left, Right;
            public double[] Min, Max;
        }

        private int mDims;
        private Node mRoot = null;
        private DistanceFunctions mDistance = new SquareEuclideanDistanceFunction();

        public KDTree(int dims)
        {
            mDims = dims;
        }

        public void AddPoint(double[] point, T value)
        {
            Node parent = null;
            Node node = mRoot;
            while (node != null)
            {
                for (int i = 0; i < mDims; i++)
                {
                    node.Min[i] = Math.Min(node.Min[i], point[i]);
                    node.Max[i] = Math.Max(node.Max[i], point[i]);
                }
                parent = node;
                node = point[node.Axis] < node.Point[node.Axis] ? node.Left : node.Right;
            }
            Node leaf = new Node { Point = point, Value = value, Min = (double[])point.Clone(), Max = (double[])point.Clone() };
            if (parent == null)
            {
                mRoot = leaf;
                return;
            }
            leaf.Axis = (parent.Axis + 1) % mDims;
            if (point[parent.Axis] < parent.Point[parent.Axis])
            {
                parent.Left = leaf;
            }
            else
            {
                parent.Right = leaf;
            }
        }

        /// <summary>
        /// Up to max values whose points lie within threshold (a plain distance) of point, nearest
        /// first. Distances are compared squared, as the distance function gives them.
        /// </summary>
        public NearestNeighbour<T> NearestNeighbors(double[] point, int max, double threshold)
        {
            List<KeyValuePair<double, T>> found = new List<KeyValuePair<double, T>>();
            Search(mRoot, point, max, threshold * threshold, found);
            return new NearestNeighbour<T>(found.ConvertAll(f => f.Value));
        }

        private void Search(Node node, double[] point, int max, double limit, List<KeyValuePair<double, T>> found)
        {
            if (node == null || max <= 0)
            {
                return;
            }
            double worst = found.Count < max ? limit : Math.Min(limit, found[found.Count - 1].Key);
            if (mDistance.DistanceToRectangle(point, node.Min, node.Max) > worst)
            {
                return;
            }
            double d = mDistance.Distance(point, node.Point);
            if (d <= worst)
            {
                int at = found.FindIndex(f => f.Key > d);
                found.Insert(at < 0 ? found.Count : at, new KeyValuePair<double, T>(d, node.Value));
                if (found.Count > max)
                {
                    found.RemoveAt(max);
                }
            }
            // The side of the split that holds the point is searched first, so the other side is
            // more often skipped.
            bool left = point[node.Axis] < node.Point[node.Axis];
            Search(left ? node.Left : node.Right, point, max, limit, found);
            Search(left ? node.Right : node.Left, point, max, limit, found);
        }
    }
}
