namespace KDTree
{
    /// <summary>
    /// This interface is implemented by distance function types to allow them 
    /// to be used in the Node class.
    /// </summary>
    public interface DistanceFunctions
    {
        /// <summary>
        /// Point arrays are expected to have the same dimension count.
        /// </summary>
        double Distance(double[] p1, double[] p2);
        /// <summary>
        /// min and max are the opposite corners of an axis-aligned box.
        /// </summary>
        double DistanceToRectangle(double[] point, double[] min, double[] max);
    }
}
