using System;

namespace Cubicreator.Engine3D.Model3D
{
    /// <summary>
    /// Axis-aligned box that grows with each added point. An empty box has min above max, so the
    /// first point sets both.
    /// </summary>
    public class RHBoundingBox
    {
        public double xMin = double.MaxValue, yMin = double.MaxValue, zMin = double.MaxValue;
        public double xMax = double.MinValue, yMax = double.MinValue, zMax = double.MinValue;

        public void Add(RHVector3 point)
        {
            xMin = Math.Min(xMin, point.X); xMax = Math.Max(xMax, point.X);
            yMin = Math.Min(yMin, point.Y); yMax = Math.Max(yMax, point.Y);
            zMin = Math.Min(zMin, point.Z); zMax = Math.Max(zMax, point.Z);
        }

        public RHVector3 Size
        {
            get { return new RHVector3(xMax - xMin, yMax - yMin, zMax - zMin); }
        }

        public RHVector3 Center
        {
            get { return new RHVector3((xMin + xMax) / 2, (yMin + yMax) / 2, (zMin + zMax) / 2); }
        }
    }

    /// <summary>
    /// Faces of a box: LEFT/RIGHT on X, FRONT/BACK on Y, BOTTOM/TOP on Z.
    /// </summary>
    public class RHBoundary
    {
        public float LEFT, RIGHT, FRONT, BACK, BOTTOM, TOP;
    }

    /// <summary>
    /// 3x3 matrix; the first letter is the row and the second the column (xy = row X, column Y).
    /// </summary>
    public class RHMatrix3
    {
        public double xx, xy, xz, yx, yy, yz, zx, zy, zz;

        public void SetXColumn(double x, double y, double z)
        {
            xx = x; yx = y; zx = z;
        }
        public void SetYColumn(double x, double y, double z)
        {
            xy = x; yy = y; zy = z;
        }
        public void SetZColumn(double x, double y, double z)
        {
            xz = x; yz = y; zz = z;
        }
    }

    /// <summary>
    /// A mesh vertex kept in a TopoVertexStorageLeaf.
    /// </summary>
    public class TopoVertex
    {
        public RHVector3 pos = new RHVector3();
    }

    /// <summary>
    /// A mesh triangle, ranked by distance in TopoTriangleDistance.
    /// </summary>
    public class TopoTriangle
    {
    }
}
