/*
 * Computes squared Euclidean distances, both between two points and from a point to an
 * axis-aligned box given by per-axis min and max corners. Both loops run over the first array's
 * length, so the other arrays need at least that many entries.
 */
using System;

namespace KDTree
{
    /// <summary>
    /// Distance and DistanceToRectangle both return the squared Euclidean distance, so a KDTree
    /// search can compare them.
    /// </summary>
    public class SquareEuclideanDistanceFunction : DistanceFunctions
    {
        public double Distance(double[] p1, double[] p2)
        {
            double dist = 0.0d;
            for (int i = 0; i < p1.Length; ++i)
            {
                double d = (p1[i] - p2[i]);
                dist += (d * d);
            }
            return dist;
        }

        public double DistanceToRectangle(double[] point, double[] min, double[] max)
        {
            double dist = 0.0d;
            double d = 0.0d;
            for (int i = 0; i < point.Length; ++i)
            {
                d = 0.0d;
                // Each axis adds its gap to the nearer box face and adds zero when inside; point
                // (5,1) against box [0,2]x[0,2] gives 3²+0 = 9.
                if (point[i] > max[i])
                {
                    d = point[i] - max[i];
                }
                else if (point[i] < min[i])
                {
                    d = point[i] - min[i];
                }
                dist += (d * d);
            }
            return dist;
        }
    }
}
