namespace HyDraw
{
    /// <summary>
    /// A point of a 2D path in integer units (the supports' PointInt).
    /// </summary>
    public struct HyVertex
    {
        public long X;
        public long Y;

        public HyVertex(long x, long y)
        {
            X = x;
            Y = y;
        }
    }
}
