/*
 * Shared helpers for the 3D engine. Small value types here order triangles by distance, group
 * vertices into a box-tracking leaf with a tolerance lookup, and record ray hits with their
 * distance from the ray origin. The static Hy3DUtil class turns vector lists into flat float
 * arrays for buffer upload and converts between window pixels, centre-origin pixels and normalized
 * screen coordinates. It also derives per-axis scale factors for fitting or resizing a print
 * model, packs pick ids into RGB colours and back, and converts between RGB and HSL. None of the
 * helpers keep state between calls, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using OpenTK;
using OpenTK.Platform.Windows;
using OpenTK.Graphics;

namespace Cubicreator.Engine3D.Model3D
{
    /// <summary>
    /// Pairs a triangle with a distance so triangles can be sorted by it. Both comparison methods
    /// negate the numeric comparison, so sorting gives descending order: distances 1, 3, 2 sort as
    /// 3, 2, 1.
    /// </summary>
    public class TopoTriangleDistance : IComparer<TopoTriangleDistance>, IComparable<TopoTriangleDistance>
    {
        public double distance;
        public TopoTriangle triangle;

        public TopoTriangleDistance(double dist, TopoTriangle tri)
        {
            triangle = tri;
            distance = dist;
        }

        public int Compare(TopoTriangleDistance td1, TopoTriangleDistance td2)
        {
            // Negating CompareTo turns ascending order into descending, so the farthest entry
            // comes first.
            return -td1.distance.CompareTo(td2.distance);
        }

        public int CompareTo(TopoTriangleDistance td)
        {
            return -distance.CompareTo(td.distance);
        }
    }

    /// <summary>
    /// Holds a flat list of vertices together with a bounding box that grows with every Add, so the
    /// box always encloses every vertex stored so far.
    /// </summary>
    public class TopoVertexStorageLeaf
    {
        public void Add(TopoVertex vertex)
        {
            vertices.Add(vertex);
            // Keeps the box in step with the list; adding directly to vertices would leave the box
            // stale for LargestDimension.
            box.Add(vertex.pos);
        }

        /// <summary>
        /// Returns 0, 1 or 2 for the X, Y or Z axis with the largest box extent. The comparisons
        /// are strict, so ties go to the later axis: sizes (5,5,1) give 1, and equal sizes give 2.
        /// </summary>
        public int LargestDimension()
        {
            var size = box.Size;

            if (size.X > size.Y && size.X > size.Z)
                return 0;

            if (size.Y > size.Z)
                return 1;

            return 2;
        }

        /// <summary>
        /// Linear scan that returns the first stored vertex closer than 0.001 to the given
        /// position, or null when none is close enough; cost grows with the leaf's size.
        /// </summary>
        public TopoVertex SearchPoint(RHVector3 vertex)
        {
            foreach (var v in vertices)
            {
                if (vertex.Distance(v.pos) < 0.001f)
                {
                    return v;
                }
            }
            return null;
        }

        public RHBoundingBox box = new RHBoundingBox();
        public List<TopoVertex> vertices = new List<TopoVertex>();
    }

    /// <summary>
    /// Describes one hit of a ray from Org on a model: the hit point, an index and the distance
    /// from Org to the hit point.
    /// </summary>
    public class CollisionInfo
    {
        private RHVector3 mOrg;

        private Hy3DModel mModel;

        private RHVector3 mCrossPoint;

        private int mIndex;

        private float mDistance;

        /// <summary>
        /// Arguments left null also leave the matching field null. The distance given here is
        /// stored as passed; it is not recomputed from crossPoint.
        /// </summary>
        public CollisionInfo(RHVector3 org = null, Hy3DModel model = null, RHVector3 crossPoint = null, int index = 0, float distance = 0)
        {
            if (org != null)
                mOrg = org;
            if (model != null)
                mModel = model;
            if (crossPoint != null)
                mCrossPoint = crossPoint;
            mIndex = index;
            mDistance = distance;
        }

        public CollisionInfo(CollisionInfo ci)
        {
            Set(ci);
        }

        /// <summary>
        /// Org is assigned before CrossPoint because the CrossPoint setter measures its distance
        /// from the current Org. Distance is then copied last, so the source's stored value
        /// replaces the one just computed.
        /// </summary>
        public void Set(CollisionInfo ci)
        {
            Org = ci.Org;
            Model = ci.Model;
            CrossPoint = ci.CrossPoint;
            Index = ci.Index;
            Distance = ci.Distance;
        }

        public RHVector3 Org
        {
            get
            {
                return mOrg;
            }
            set
            {
                // Stores a new RHVector3 built from value rather than the passed instance itself.
                mOrg = new RHVector3(value);
            }
        }

        public Hy3DModel Model
        {
            get
            {
                return mModel;
            }
            set
            {
                mModel = value;
            }
        }

        public RHVector3 CrossPoint
        {
            get
            {
                return mCrossPoint;
            }
            set
            {
                mCrossPoint = new RHVector3(value);
                // Setting the hit point also refreshes Distance, so Org must already be set at
                // this point.
                Distance = mCrossPoint.Sub(Org).Length;
            }
        }

        public int Index
        {
            get
            {
                return mIndex;
            }
            set
            {
                mIndex = value;
            }
        }

        public float Distance
        {
            get
            {
                return mDistance;
            }
            set
            {
                mDistance = value;
            }
        }

        /// <summary>
        /// Comparison for sorting hits by ascending distance. A Distance of exactly zero is treated
        /// as not yet computed and is filled in on the argument itself, so sorting can change the
        /// compared objects.
        /// </summary>
        public static int CompareDistance(CollisionInfo a, CollisionInfo b)
        {
            if (a.Distance == 0.0f)
            {
                a.Distance = a.CrossPoint.Sub(a.Org).Length;
            }
            if (b.Distance == 0.0f)
            {
                b.Distance = b.CrossPoint.Sub(b.Org).Length;
            }

            if (a.Distance < b.Distance)
                return -1;

            if (a.Distance > b.Distance)
                return +1;

            return 0;
        }
    }

    class Hy3DUtil
    {
        /// <summary>
        /// Passes the byte channels of the System.Drawing colour, alpha included, on to Color4.
        /// </summary>
        public static Color4 ConvertColor(System.Drawing.Color col)
        {
            return new Color4(col.R, col.G, col.B, col.A);
        }

        /// <summary>
        /// Matrix4将在赋值时.Clone()，这样才是赋值
        /// 传入参数不变
        /// </summary>
        /// <param name="m"></param>
        /// <returns>返回新的矩阵</returns>
        public static Matrix4 CloneMatrix(Matrix4 m)
        {
            // Builds a new Matrix4 from the four rows of m, and m itself is left unchanged.
            Matrix4 mResult = new Matrix4(m.Row0,m.Row1,m.Row2,m.Row3);
            return mResult;
        }

        /// <summary>
        /// 装载区 确定当前模型缩小系数
        /// </summary>
        /// <param name="maxSize"></param>
        /// <param name="pm"></param>
        /// <param name="margin"></param>
        public static float CalcMaximumModelScale(RHVector3 maxSize, Hy3DPrintModel pm, float margin = 0)
        {
            // With no model there is nothing to fit, so the neutral factor 1 is returned.
            if (pm == null)
                return 1f;

            // Starts at float.MaxValue so that the first axis ratio always replaces it.
            float nMin = float.MaxValue;

            float scale;

            // Each axis gives the factor that would make the model fill the available size on that
            // axis, and the smallest factor wins so the model fits on all three. Example: maxSize
            // (200,200,100), margin 10, model 50×50×100 gives 3.8, 3.8 and 95/100 = 0.95, so 0.95
            // is returned.
            scale = (maxSize.X - margin) / (float)pm.Width;
            if (scale < nMin)
            {
                nMin = scale;
            }

            scale = (maxSize.Y - margin) / (float)pm.Depth;
            if (scale < nMin)
            {
                nMin = scale;
            }

            // Only half the margin is taken from the height, unlike the width and depth.
            scale = (maxSize.Z - margin/2) / (float)pm.Height;
            if (scale < nMin)
            {
                nMin = scale;
            }
            scale = nMin;

            return scale;
        }

        /// <summary>
        /// 用几个坐标点生成数组
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static float[] ConvertToArray(List<RHVector3> list)
        {
            // Packs the vectors as consecutive X, Y, Z triples, so vector i starts at index 3i; an
            // empty list yields an empty array.
            float[] array = new float[list.Count * 3];
            for (int i = 0; i < list.Count; i++ )
            {
                int idx = i * 3;
                array[idx] = (float)list[i].X;
                array[idx + 1] = (float)list[i].Y;
                array[idx + 2] = (float)list[i].Z;
            }
            return array;
        }




        /// <summary>
        /// CopyToArray()向量合集
        /// </summary>
        public static float[] ConvertToFloatArray(RHVector3[] v_arr)
        {
            // Same X, Y, Z packing as ConvertToArray, but for an array of vectors.
            float[] floatArray = new float[v_arr.Length * 3];
            for (int i = 0; i < v_arr.Length; i++){
                int idx = i * 3;
                floatArray[idx] =     (float)v_arr[i].X;
                floatArray[idx + 1] = (float)v_arr[i].Y;
                floatArray[idx + 2] = (float)v_arr[i].Z;
            }
            return floatArray;
        }

        /// <summary>
        /// The caller owns the target array and must size it to at least 2 × list.Count floats, or
        /// the writes run past its end.
        /// </summary>
        private static void CopyToArray2(List<Vector2> list, float[] array)
        {
            for (int i = 0; i < list.Count; i++)
            {
                array[i * 2] = (float)list[i].X;
                array[i * 2 + 1] = (float)list[i].Y;
            }
        }

        /// <summary>
        /// The target array must hold at least 3 × list.Count floats.
        /// </summary>
        private static void CopyToArray3(List<RHVector3> list, float[] array)
        {
            for (int i = 0; i < list.Count; i++)
            {
                array[i * 3] = (float)list[i].X;
                array[i * 3 + 1] = (float)list[i].Y;
                array[i * 3 + 2] = (float)list[i].Z;
            }
        }

        /// <summary>
        /// The target array must hold at least 4 × list.Count floats.
        /// </summary>
        private static void CopyToArray4(List<Vector4> list, float[] array)
        {
            for (int i = 0; i < list.Count; i++)
            {
                array[i * 4] = (float)list[i].X;
                array[i * 4 + 1] = (float)list[i].Y;
                array[i * 4 + 2] = (float)list[i].Z;
                array[i * 4 + 3] = (float)list[i].W;
            }
        }

        public static float[] Combine(float[] a, float[] b)
        {
            float[] retVal = new float[a.Length + b.Length];
            // Buffer.BlockCopy counts in bytes, which is why every length and offset here is
            // multiplied by sizeof(float).
            Buffer.BlockCopy(a, 0, retVal, 0, a.Length * sizeof(float));
            Buffer.BlockCopy(b, 0, retVal, a.Length * sizeof(float), b.Length * sizeof(float));
            return retVal;
        }

        /// <summary>
        /// 目标点值合并为数组
        /// </summary>
        /// <param name="arrayList"></param>
        /// <returns></returns>
        public static float[] Combine(List<float[]> arrayList)
        {
            // The first pass sums the lengths so the result can be allocated once. The second pass
            // copies each array right after the previous one, keeping the list order.
            int totalLen = 0;
            for (int i=0; i < arrayList.Count; i++)
            {
                totalLen += arrayList[i].Length;
            }
            float[] retVal = new float[totalLen];
            int offset = 0;
            for (int i = 0; i < arrayList.Count; i++)
            {
                float[] curArray = arrayList[i];
                // offset counts floats, so it is turned into a byte offset for BlockCopy.
                Buffer.BlockCopy(curArray, 0, retVal, offset * sizeof(float), curArray.Length * sizeof(float));
                offset += curArray.Length;
            }
            return retVal;
        }


        public static RHVector3 Get3DCoordinate(System.Drawing.Point point)
        {
            // 转换成3D坐标
            RHVector3 v = HyMath.Unproject(new RHVector3(point.X, point.Y, 0), true);
            // The depth from the unprojection is dropped and Z is fixed at -1.
            v.Z = -1;

            return v;
        }

        public static RHVector3 GetScreenPoint(System.Drawing.Point point, float screenWidth, float screenHeight)
        {
            // Maps pixels to the -1..1 range, with Y flipped so that up is positive. On an 800×600
            // screen, (0,0) becomes (-1, 1) and (800,600) becomes (1, -1). Z keeps its default
            // value.
            return new RHVector3()
            {
                X = 2 * (point.X / (float)screenWidth) - 1,
                Y = 2 * (1 - point.Y / (float)screenHeight) - 1
            };
        }

        /// <summary>
        /// 目标点转换到OpenGL在屏幕中的坐标
        /// </summary>
        /// <param name="rt"></param>
        /// <param name="screenWidth"></param>
        /// <param name="screenHeight"></param>
        /// <returns></returns>
        public static System.Drawing.RectangleF ConvertWindowsCoordinateFromFixedRatioScreen(System.Drawing.RectangleF rt, float screenWidth, float screenHeight)
        {
            //焦点
            float cx = screenWidth * (rt.Left + 1) / 2;
            // Reverses the normalized mapping. Left -1 gives x 0, Top 1 gives y 0 and Top -1 gives
            // y screenHeight, so Y grows downward again.
            float cy = -((rt.Top + 1) / 2 - 1) * screenHeight;

            //宽高
            float cw = screenWidth * rt.Width / 2;
            // The sign flip means a positive normalized height comes out as a negative pixel
            // height.
            float ch = -rt.Height / 2 * screenHeight;
            System.Drawing.RectangleF rct = new System.Drawing.RectangleF(cx, cy, cw, ch);
            return rct;
        }

        /// <summary>
        /// 目标点转换到GUI瞬间坐标
        /// </summary>
        /// <param name="point"></param>
        /// <param name="screenWidth"></param>
        /// <param name="screenHeight"></param>
        /// <returns></returns>
        public static RHVector3 GetGlScreenPoint(System.Drawing.Point point, float screenWidth, float screenHeight)
        {
            // Moves the origin to the screen centre and flips Y. On an 800×600 screen, pixel
            // (400,300) becomes (0,0) and pixel (0,0) becomes (-400, 300).
            float centerX = screenWidth/2;
            float centerY = screenHeight/2;

            return new RHVector3() { X = (float)point.X - centerX, Y = centerY - (float)point.Y };
        }

        /// <summary>
        /// Windows矩形转换到OpenGL坐标
        /// </summary>
        /// <param name="rt"></param>
        /// <param name="screenWidth"></param>
        /// <param name="screenHeight"></param>
        /// <returns></returns>
        public static System.Drawing.RectangleF ConvertWindowsCoordinate(
            System.Drawing.RectangleF rt, float screenWidth, float screenHeight)
        {
            float centerX = screenWidth/2;
            float centerY = screenHeight/2;

            // Adds the half-screen offsets back and flips Y. Because height is bottom minus top
            // after the flip, it equals rt.Top minus rt.Bottom, which is the input height negated.
            float left = rt.Left + centerX;
            float top = centerY - rt.Top;
            float right = rt.Right + centerX;
            float bottom = centerY - rt.Bottom;
            float width = right - left;
            float height = bottom - top;
            System.Drawing.RectangleF rect = new System.Drawing.RectangleF(left, top, width, height);
            return rect;
        }

        /// <summary>
        /// 判断box1是否大于box2
        /// </summary>
        /// <param name="boundary1"></param>
        /// <param name="boundary2"></param>
        /// <returns></returns>
        public static bool IsBiggerThan(RHVector3 boundary1, RHVector3 boundary2)
        {
            // Only boundary2 is rounded, to three decimals, before it is compared with the
            // unrounded boundary1.
            const int DECIMAL_POINT = 3;

            // Returns true as soon as any one axis of boundary2 exceeds boundary1. A single larger
            // axis is enough; not all three need to be larger.
            if (Math.Round(boundary2.X, DECIMAL_POINT) > boundary1.X)
            {
                return true;
            }
            if (Math.Round(boundary2.Y, DECIMAL_POINT) > boundary1.Y)
            {
                return true;
            }
            if (Math.Round(boundary2.Z, DECIMAL_POINT) > boundary1.Z)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 判断一个点是否包含在矩形体内
        /// </summary>
        /// <param name="boundary">矩形体边界值</param>
        /// <param name="point">测试点</param>
        /// <returns></returns>
        public static bool IsInside(RHBoundary boundary, RHVector3 point)
        {
            // Bounds are inclusive: a point lying exactly on a face counts as inside. Z is checked
            // against BOTTOM/TOP, X against LEFT/RIGHT and Y against FRONT/BACK.
            if (point.Z < boundary.BOTTOM || boundary.TOP < point.Z)
            {
                return false;
            }
            if (point.X < boundary.LEFT || boundary.RIGHT < point.X)
            {
                return false;
            };
            if (point.Y < boundary.FRONT || boundary.BACK < point.Y)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 生成一个面（矩形体）
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <param name="thickness"></param>
        /// <returns></returns>
        public static RHVector3[] MakePlane(RHVector3 a, RHVector3 b, float thickness)
        {
            // Returns four points: two from rotating about a towards b by +90 and -90 degrees, and
            // two from rotating about b towards a, each at the given thickness.
            return new RHVector3[] 
            {
                HyMath.GetRotatedVector(a, b, 90, thickness),
                HyMath.GetRotatedVector(a, b, -90, thickness),
                HyMath.GetRotatedVector(b, a, 90, thickness),
                HyMath.GetRotatedVector(b, a, -90, thickness)
            };
        }

        /// <summary>
        /// 异面直线间垂线的垂足计算函数
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <param name="c"></param>
        /// <param name="dist"></param>
        /// <returns></returns>
        public static RHVector3[] CalcMiddlePerpendicular(RHVector3 a, RHVector3 b, RHVector3 c, float dist)
        {
            RHVector3[] doot = new RHVector3[2];

            // o1 and o3 are offsets of b, one derived from the direction to a and one from the
            // direction to c, each at distance dist.
            RHVector3 o1 = HyMath.GetRotatedVector(b, a, 90, dist);
            RHVector3 o3 = HyMath.GetRotatedVector(b, c, -90, dist);

            RHVector3 o5 = o1.Sub(b);
            RHVector3 o6 = o3.Sub(b);
            // The signed angle between the two offsets is measured about -Z. A negative result
            // such as -30 becomes 390, and the next check brings it down to 30.
            float o8 = HyMath.CalcSignedAngle(o5, o6, new RHVector3(0, 0, -1));
            if (o8 < 0)
                o8 = 360 - o8;

            if (360 < o8)
                o8 = o8 - 360;

            // Stretches dist by 1/cos of half the angle, so an angle of 90 with dist 1 gives about
            // 1.414. From 150 degrees on, dist is used unchanged, because the factor grows without
            // bound as the angle nears 180.
            float o11 = dist / (float)Math.Cos(HyMath.ToRadian(o8 / 2));
            // 角度大于150后做特殊处理
            if (150 <= o8)
            {
                o11 = dist;
            }

            // Averaging and normalizing the two offset directions gives a unit direction between
            // them. The two results lie at o11 along it from b, one on each side.
            RHVector3 p1 = o1.Sub(b).Add(o3.Sub(b));
            p1.Scale(0.5f);
            p1.NormalizeSafe();

            RHVector3 p2 = new RHVector3(p1);
            p2.Scale(o11);
            p2.AddInternal(b);

            RHVector3 p3 = p1.Invert();
            RHVector3 p4 = new RHVector3(p3);
            p4.Scale(o11);
            p4.AddInternal(b);

            doot[0] = p2;
            doot[1] = p4;
            return doot;
        }

        /// <summary>
        /// 装载区 根据当前变量(例如: Origin)已经变化 重新确定模型的缩小系数值
        /// </summary>
        /// <param name="curScale"></param>
        /// <param name="curSize"></param>
        /// <param name="destSize"></param>
        /// <returns></returns>
        public static RHVector3 CalcMatchScale(RHVector3 curScale, RHVector3 curSize, RHVector3 destSize)
        {
            // Each axis factor is destSize/curSize written as 1 + difference/curSize. An unchanged
            // axis is set to exactly 1 rather than divided. Example: curSize (10,20,30) and
            // destSize (20,20,15) give the ratios (2, 1, 0.5), which are then passed to
            // curScale.Mul.
            float rX = destSize.X - curSize.X;
            if (rX != 0)
            {
                rX = 1.0f + rX / curSize.X;
            }
            else
            {
                rX = 1.0f;
            }
            float rY = destSize.Y - curSize.Y;
            if (rY != 0)
            {
                rY = 1.0f + rY / curSize.Y;
            }
            else
            {
                rY = 1.0f;
            }
            float rZ = destSize.Z - curSize.Z;
            if (rZ != 0)
            {
                rZ = 1.0f + rZ / curSize.Z;
            }
            else
            {
                rZ = 1.0f;
            }
            return curScale.Mul(new RHVector3(rX, rY, rZ));
        }

        /// <summary>
        /// 人造形体 指定方向 按比例缩放
        /// </summary>
        /// <param name="axis"></param>
        /// <param name="destSize"></param>
        /// <param name="curSize"></param>
        /// <param name="uniform"></param>
        /// <returns></returns>
        public static RHVector3 ScaledFixedRatio(AXIS axis, float destSize, RHVector3 curSize, bool uniform)
        {
            //缩放前值
            RHVector3 sizeScaled = new RHVector3(curSize);

            // The chosen axis is set to destSize. With uniform set, the other two keep their
            // original proportion to it. Example: axis X, destSize 20 and curSize (10,5,2) give
            // (20,10,4) when uniform and (20,5,2) when not.
            if (axis == AXIS.X)
            {
                float y = curSize.Y / curSize.X;
                float z = curSize.Z / curSize.X;
                // new x-size
                sizeScaled.X = destSize;
                if (uniform) {
                    // adjust the other axes
                    sizeScaled.Y = destSize * y;
                    sizeScaled.Z = destSize * z;
                }
            }
            if (axis == AXIS.Y)
            {
                float x = curSize.X / curSize.Y;
                float z= curSize.Z / curSize.Y;
                // new y-size
                sizeScaled.Y = destSize;
                if (uniform) {
                    // adjust the other axes
                    sizeScaled.X = destSize * x;
                    sizeScaled.Z = destSize * z;
                }
            }
            if (axis == AXIS.Z)
            {
                float y = curSize.Y / curSize.Z;
                float x = curSize.X / curSize.Z;
                // new z-size
                sizeScaled.Z = destSize;
                if (uniform) {
                    // adjust the other axes
                    sizeScaled.Y = destSize * y;
                    sizeScaled.X = destSize * x;
                }
            }
            return sizeScaled;
        }

        /// <summary>
        /// First works out the target size for the axis edit, then turns that size change into a
        /// new scale relative to modelScale.
        /// </summary>
        public static RHVector3 CalcScale(AXIS axis, float dest, RHVector3 curSize, RHVector3 modelScale, bool uniform)
        {
            RHVector3 esize = ScaledFixedRatio(axis, dest, curSize, uniform);
            RHVector3 escale = CalcMatchScale(modelScale, curSize, esize);
            return escale;
        }

        /// <summary>
        /// 判读当前窗口(矩形) 中是否有目标点
        /// </summary>
        /// <param name="rt"></param>
        /// <param name="p"></param>
        /// <param name="viewPrjMat"></param>
        /// <param name="winPoint"></param>
        /// <returns></returns>
        public static bool IsInsideInRect(System.Drawing.RectangleF rt, RHVector3 p, Matrix4 viewPrjMat, int scrWidth, int scrHeight, out System.Drawing.Point winPoint)
        {
            // Projects p to window pixels, then flips Y against the screen height so it is
            // measured in the same way as rt.
            System.Drawing.Point point = Hy3DOglAux.ConvertWindowsCoordinate(p, viewPrjMat, scrWidth, scrHeight);
            point.Y = scrHeight - point.Y;
            // winPoint is always set, whether or not the point falls inside.
            winPoint = point;

            // All four edges of the rectangle are inclusive.
            if ((rt.Left <= point.X && point.X <= rt.Right) && (rt.Top <= point.Y && point.Y <= rt.Bottom))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 需要注意，这个BPP是基于图像实际的，屏幕的BPP对这个返回值没有影响
        /// HBytes允许用户传递一个宽度像素以及一个bpp参数，计算图像的bmiHeader.biWidth应该设置的值
        /// </summary>
        /// <param name="w"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static int HBytes(int w, int b)
        {
            // Rounds the row's bit count up to a multiple of 32 and returns it in bytes, so every
            // row fills whole 4-byte units. Example: w 3 and b 24 give 72 bits, which round up to
            // 96 bits, so 12 is returned.
            return ((w * b + 31) & ~31) / 8;
        }

        public static System.Drawing.Color ConvertIdToColor(uint id)
        {
            // Only the low 24 bits of id are used, split into red, green and blue; any higher bits
            // are dropped. Example: 0x010203 gives r 1, g 2, b 3.
            byte r = (byte)((id & 0x00ff0000) >> 16);
            byte g = (byte)((id & 0x0000ff00) >> 8);
            byte b = (byte)((id & 0x000000ff));

            return System.Drawing.Color.FromArgb(r, g, b);
        }

        /// <summary>
        /// ResetPicking中优先速度 不调用颜色匹配程序 
        /// RgbaToHsl()
        /// </summary>
        public static uint GetIdFromColor(byte r, byte g, byte b)
        {
            // Inverse of ConvertIdToColor: red goes to bits 16–23, green to 8–15 and blue to 0–7.
            return (((uint)b) | (((uint)g) << 8) | (((uint)r) << 16));
        }

        /// <summary>
        /// ResetPicking中不建议使用程序 CPU效率太低
        /// HslToRgba()
        /// </summary>
        public static Hy3DColor HslToRgba(Vector4 hsl)
        {
            // Reads hsl as X hue, Y saturation, Z lightness and W alpha, all in 0..1, which is the
            // same layout RgbaToHsl returns.
            float r, g, b;

            if (hsl.Y == 0)
            {
                r = g = b = hsl.Z;  // achromatic
            }
            else
            {
                // q and p bound the channel values. Each channel samples the hue at a third of the
                // circle apart: red a third ahead, blue a third behind.
                float q = hsl.Z < 0.5f ? hsl.Z * (1 + hsl.Y) : hsl.Z + hsl.Y - hsl.Z * hsl.Y;
                float p = 2 * hsl.Z - q;
                r = HueToRgb(p, q, hsl.X + 1f/3);
                g = HueToRgb(p, q, hsl.X);
                b = HueToRgb(p, q, hsl.X - 1f/3);
            }

            return new Hy3DColor(r, g, b, hsl.W);
        }

        static float HueToRgb(float p, float q, float t)
        {
            // Wraps t back into 0..1, then returns a rising ramp, a plateau at q, a falling ramp
            // or p, depending on which sixth of the hue circle t falls in.
            if (t < 0) {
                t += 1;
            }
            if (t > 1) {
                t -= 1;
            }
            if (t < 1f/6) {
                return p + (q - p) * 6 * t;
            }
            if (t < 1f/2) {
                return q;
            }
            if (t < 2f/3) {
                return p + (q - p) * (2f/3 - t) * 6;
            }
            return p;
        }

        /// <summary>
        /// ResetPicking中不建议使用程序 CPU效率太低
        /// RgbaToHsl()
        /// </summary>
        public static Vector4 RgbaToHsl(System.Drawing.Color rgba)
        {
            float r = rgba.R / 255.0f;
            float g = rgba.G / 255.0f;
            float b = rgba.B / 255.0f;

            // Channels scaled to 0..1. Ties for the maximum fall through to green or blue because
            // the comparisons are strict.
            float max = (r > g && r > b) ? r : (g > b) ? g : b;
            float min = (r < g && r < b) ? r : (g < b) ? g : b;

            float luminance, saturation, hue;
            // Lightness is the mid-point of max and min. Equal max and min means a grey, which has
            // zero hue and saturation.
            luminance = saturation = hue = (max + min) / 2;

            if(max == min){
                hue = saturation = 0;
            }
            else{
                var d = max - min;
                saturation = luminance > 0.5 ? d / (2 - max - min) : d / (max + min);

                if (r > g && r > b)
                {
                    // Hue is first found in sixths of the circle and then divided by 6 into 0..1.
                    // Adding 6 when g is below b keeps the red-dominant case from going negative.
                    hue = (g - b) / d + (g < b ? 6 : 0);
                }
                else if (g > b)
                {
                    hue = (b - r) / d + 2;
                }
                else{
                    hue = (r - g) / d + 4;
                }

                hue /= 6;
            }

            return new Vector4(hue, saturation, luminance, rgba.A / 255.0f);
        }

        /// <summary>
        /// 对样板基座进行法线方向逆转
        /// </summary>
        /// <param name="oTargetModel"></param>
        /// <param name="bInverse"></param>
        /// <returns></returns>
        public static RHVector3 GenerateBaseNormal(Hy3DPrintModel oTargetModel, bool bInverse = false)
        {
            // Maps the world origin and a world point one unit along -Z (or +Z when bInverse is
            // set) back through the inverse model transform. Subtracting the two cancels the
            // translation, so the normalized difference is that world direction expressed in the
            // model's own coordinates.
            Matrix4 oTransformMatrixWithOffset = oTargetModel.TransformMatrixWithOffset;
            // 现在存储的是gl_Matrix,此矩阵是Openggl格式的矩阵，
            // 计算时每个点向量要右乘此矩阵，因此为了算逆矩阵，矩阵计算先取call
            // 变换矩阵的逆矩阵
            Matrix4 oInversedMatrix = Matrix4.Invert(oTransformMatrixWithOffset);
            RHVector3 vCenter = HyMath.TransformVector(oInversedMatrix, new RHVector3(0, 0, 0));
            RHVector3 vAdded_Normal = HyMath.TransformVector(oInversedMatrix, new RHVector3(0, 0, bInverse==true?1:-1));
            RHVector3 vNormal = vAdded_Normal.Sub(vCenter);
            vNormal.NormalizeSafe();
            return vNormal;
        }

        public static void DrawShadowedText(System.Drawing.Graphics g, System.Drawing.Brush brush, String str, System.Drawing.Font font, System.Drawing.PointF position)
        {
            // The black shadow is drawn 2 pixels lower and first, so the coloured text drawn after
            // it lies on top.
            System.Drawing.PointF shadowOffset = new System.Drawing.PointF(position.X, position.Y + 2);

            g.DrawString(str, font, System.Drawing.Brushes.Black, shadowOffset);
            g.DrawString(str, font, brush, position);
        }
    }
}
