/*
 * Static geometry helpers built on OpenTK matrices and RHVector3: screen unprojection, line-plane
 * intersection, point-in-triangle and 2D segment tests, angle measures, and building or
 * decomposing rotation and scale matrices. Matrices follow OpenTK's row-vector form (v * M), so in
 * a product the left factor acts first. Angles are in degrees, except ToDegree's input and
 * GetMatrixFromAxisAngle's, which are radians.
 */
namespace Cubicreator.Engine3D.Model3D
{
    using System;
    using System.Linq;
    using System.Drawing;
    using OpenTK;
    using OpenTK.Graphics.OpenGL;
    using Boolean = System.Boolean;
    using Cubicreator.ThirdParty;
    using Cubicreator.ThirdParty.Util;

    class HyMath
    {
        /// <summary>
        /// Single-precision pi used by ToRadian and ToDegree, so their conversions carry float
        /// rounding.
        /// </summary>
        public static float PI = 3.14159265F;

        /// <summary>
        /// Each component is one matrix column dotted with v's 4-component form, i.e. v * mat; the
        /// fourth component is dropped without dividing by W.
        /// </summary>
        public static RHVector3 TransformVector(Matrix4 mat, RHVector3 v)
        {
            float nx = Vector4.Dot(mat.Column0, v.asVector4());
            float ny = Vector4.Dot(mat.Column1, v.asVector4());
            float nz = Vector4.Dot(mat.Column2, v.asVector4());

            return new RHVector3(nx, ny, nz);
        }

        // 2D 좌표로 들어온 값을 평면 상의 점으로 계산한다.
        public static RHVector3 Unproject(RHVector3 p, Boolean inPerspective)
        {
            RHVector3 rlt = new RHVector3(0, 0, 0);

            int[] viewport = new int[4];
            // Reads the viewport and projection matrix from current GL state, so a current context
            // and a loaded projection are required.
            GL.GetInteger(GetPName.Viewport, viewport);
            Matrix4 prjMatrix;
            GL.GetFloat(GetPName.ProjectionMatrix, out prjMatrix);

            if (inPerspective == true)
            {
                // The pixel offset from the viewport centre is scaled by 2/width and divided by
                // M11: with width 800, a point 100 px right of centre gives 0.25 before the other
                // matrix term. Perspective uses M34 and negates X; orthographic uses M44 and
                // negates Y. Z stays 0.
                rlt.X = ((p.X - (viewport[0] + viewport[2] / 2f)) * (-2 * prjMatrix.M34)) / (viewport[2] * prjMatrix.M11);
                rlt.Y = ((p.Y - (viewport[1] + viewport[3] / 2f)) * (2 * prjMatrix.M34)) / (viewport[3] * prjMatrix.M22);

            }
            else
            {
                rlt.X = ((p.X - (viewport[0] + viewport[2] / 2f)) * (2 * prjMatrix.M44)) / (viewport[2] * prjMatrix.M11);
                rlt.Y = -((p.Y - (viewport[1] + viewport[3] / 2f)) * (2 * prjMatrix.M44)) / (viewport[3] * prjMatrix.M22);
            }

            return rlt;
        }



        /// <summary>
        /// Inverts model-view * projection and applies it to the window point after mapping X, Y
        /// and depth into -1..1, then divides by W. For viewport (0,0,800,600), the point
        /// (400,300,0.5) first becomes (0,0,0,1). Returns null when W is 0.
        /// </summary>
        public static RHVector3 Unproject(RHVector3 winPos, Matrix4 modelViewMatrix, Matrix4 prjMatrix, int[] viewport)
        {

            Matrix4 finalMatrix = Matrix4.Mult(modelViewMatrix, prjMatrix);
            finalMatrix.Invert();
            Vector4 inV = new Vector4()
            {
                X = ((winPos.X - viewport[0]) / viewport[2]) * 2.0F - 1.0F,//변환(-1~1 범위(NDC))
                Y = ((winPos.Y - viewport[1]) / viewport[3]) * 2.0F - 1.0F,
                Z = 2.0F * winPos.Z - 1.0F,                 //근거리,원거리 w정규화 평면에 대입
                W = 1.0F
            };

            Vector4 pos = Vector4.Transform(inV, finalMatrix);
            if (pos.W == 0) return null;

            RHVector3 rlt = new RHVector3(pos.X / pos.W, pos.Y / pos.W, pos.Z / pos.W);
            return rlt;
        }

        public static RHVector3 CrossProduct(RHVector3 a, RHVector3 b)
        {
            return a.CrossProduct(b);
        }

        public static float DotProduct(RHVector3 a, RHVector3 b)
        {
            return a.DotProduct(b);
        }

        /// <summary>
        /// Intersection of the line org + t*(hit - org) with the plane through the three points.
        /// </summary>
        public static RHVector3 FindCrossPointOfLineAndPlane(RHVector3 hit, RHVector3[] pPlane3p, RHVector3 org)
        {
            RHVector3 PlaneNormal = new RHVector3();
            RHVector3 result = new RHVector3();
            RHVector3 ray = hit.Sub(org);

            PlaneNormal = CrossProduct(pPlane3p[1].Sub(pPlane3p[0]), pPlane3p[2].Sub(pPlane3p[1]));
            float tmpDotA = DotProduct(pPlane3p[0].Sub(org), PlaneNormal);
            float tmpDotB = DotProduct(ray, PlaneNormal);
            // t = ((p0-org)·n) / (ray·n); if either dot is 0 (org on the plane, or ray parallel),
            // t is 0 and org is returned. Plane (0,0,1),(1,0,1),(0,1,1) has n = (0,0,1); org
            // (0,0,0) and hit (0,0,2) give t = 0.5, so the result is (0,0,1).
            float t = ((tmpDotA == 0) || (tmpDotB == 0)) ? 0 : (tmpDotA / tmpDotB);

            result.Set(
                (org.X + t * ray.X),
                (org.Y + t * ray.Y),
                (org.Z + t * ray.Z)
            );

            return result;
        }

        /// <summary>
        /// Same intersection measured from hit: len = -(n·(hit-P)) / (n·ray) and result = hit +
        /// len*ray. With that plane, org (0,0,0) and hit (0,0,2) give len = -0.5 and Z = 1. An axis
        /// where the ray has no extent keeps hit's value.
        /// </summary>
        public static RHVector3 FindCrossPointOfLineAndPlaneAnywhere(RHVector3 hit, RHVector3[] pPlane3p, RHVector3 org)
        {
            RHVector3 ray = hit.Sub(org);
            RHVector3 result = new RHVector3();

            RHVector3 Normal = CrossProduct(pPlane3p[1].Sub(pPlane3p[0]), pPlane3p[2].Sub(pPlane3p[1]));
            RHVector3 P = pPlane3p[0];

            float A = -Normal.X * (hit.X - P.X) - Normal.Y * (hit.Y - P.Y) - Normal.Z * (hit.Z - P.Z);
            float B = Normal.DotProduct(ray);
            float len = A / B;

            result.X = ray.X == 0 ? hit.X : ((len * ray.X) + hit.X);
            result.Y = ray.Y == 0 ? hit.Y : ((len * ray.Y) + hit.Y);
            result.Z = ray.Z == 0 ? hit.Z : ((len * ray.Z) + hit.Z);

            return result;
        }

        /// <summary>
        /// Length of (p2-p1) x (p3-p2), twice the triangle's area: (0,0,0),(1,0,0),(1,1,0) gives 1,
        /// so GetTriArea gives 0.5.
        /// </summary>
        public static float GetQuadArea(RHVector3 p1, RHVector3 p2, RHVector3 p3)
        {
            RHVector3 areaV = p2.Sub(p1).CrossProduct(p3.Sub(p2));
            return (float)areaV.Length;
        }

        public static float GetTriArea(RHVector3 p1, RHVector3 p2, RHVector3 p3)
        {
            return GetQuadArea(p1, p2, p3) / 2;
        }

        /// <summary>
        /// Projects org-&gt;hit onto the triangle's plane, then compares the triangle's area with
        /// half the three parallelogram areas formed with that point: they are equal inside or on
        /// an edge and larger outside. crossPoint, when given, receives the point on hit or miss.
        /// margin is an absolute area. Example: point (0.5,0.25,0) in triangle
        /// (0,0,0),(1,0,0),(1,1,0) gives (0.25+0.5+0.25)/2 = 0.5, which matches the area.
        /// </summary>
        public static bool TriCollision(RHVector3 hit, RHVector3 org, RHVector3[] pPv3, RHVector3 crossPoint, float margin)
        {
            float fArea, fArea1, fArea2, fArea3, fArea4;

            RHVector3 cross = FindCrossPointOfLineAndPlane(hit, pPv3, org);
            if (crossPoint != null)
            {
                crossPoint.Set(cross);
            }

            // 넓이를 구함.
            fArea2 = GetQuadArea(cross, pPv3[0], pPv3[1]);
            fArea3 = GetQuadArea(cross, pPv3[1], pPv3[2]);
            fArea4 = GetQuadArea(cross, pPv3[2], pPv3[0]);

            fArea = GetTriArea(pPv3[0], pPv3[1], pPv3[2]);     // 면의 넓이

            fArea1 = fArea - ((fArea2 + fArea3 + fArea4) / 2);

            if (fArea1 < 0) fArea1 *= -1;

            if (fArea1 < margin)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Crosses each edge with the vector from its start to p; inside, all three crosses point
        /// the same way, so every pairwise dot is non-negative. A p on an edge or vertex passes.
        /// </summary>
        public static Boolean IsInsideTriangle(RHVector3 p, RHVector3 a, RHVector3 b, RHVector3 c)
        {
            RHVector3 ab;
            RHVector3 bc;
            RHVector3 ca;

            ab = CrossProduct(b.Sub(a), p.Sub(a));
            bc = CrossProduct(c.Sub(b), p.Sub(b));
            ca = CrossProduct(a.Sub(c), p.Sub(c));

            return DotProduct(ab, bc) >= 0 && DotProduct(bc, ca) >= 0 && DotProduct(ca, ab) >= 0;
        }

        public static bool TriangleCollision(RHVector3 point, RHVector3 org, RHVector3[] pv3, RHVector3 crossPoint)
        {
            if (pv3 == null)
                return false;

            return TriCollision(point, org, pv3, crossPoint, 0.01F);
        }

        /// <summary>
        /// Compares |a-b| with |a-p| + |p-b| within 0.2. With a(0,0) and b(10,0), p(5,1) is off by
        /// 0.198 and passes, while p(5,2) is off by 0.77 and fails.
        /// </summary>
        public static bool IsPointInLine(Point a, Point b, Point p)
        {
            Point ap = new Point(a.X - b.X, a.Y - b.Y);
            Point ao = new Point(a.X - p.X, a.Y - p.Y);
            Point op = new Point(b.X - p.X, b.Y - p.Y);

            float dovp = (float)Math.Sqrt(ap.X * ap.X + ap.Y * ap.Y);
            float doap = (float)Math.Sqrt(ao.X * ao.X + ao.Y * ao.Y);
            float dopa = (float)Math.Sqrt(op.X * op.X + op.Y * op.Y);
            float rlt = dovp - (doap + dopa);

            if (Math.Abs(rlt) < 0.2f) return true;
            return false;
        }

        /// <summary>
        /// Crossing of y = a1*x + b1 with the line through p, which is vertical when dx is 0 and
        /// otherwise horizontal at p.Y. An a1 of 0 means a vertical line through s, giving s.X.
        /// Results are truncated to int.
        /// </summary>
        public static Point CalcLineCrossPoint(float dx, float a, float b, float a1, float b1, Point p, Point s)
        {
            Point rlt = new Point();

            if (dx == 0)
            {
                rlt.X = p.X;
                rlt.Y = (int)(a1 * rlt.X + b1);
            }
            else
            {
                rlt.Y = p.Y;
                rlt.X = (a1 == 0 ? s.X : (int)((rlt.Y - b1) / a1));
            }


            return rlt;
        }



        /// <summary>
        /// Overlap of ranges {a,b} and {c,d} in any order; touching at one end does not count
        /// unless the maxima are equal. (0,5,3,8) is true and (0,5,5,8) is false.
        /// </summary>
        private static bool OverlapedLineCollision(int a, int b, int c, int d)
        {
            int maxAB = Math.Max(a, b);
            int maxCD = Math.Max(c, d);

            if (maxAB > maxCD)
            {
                int minAB = Math.Min(a, b);
                if (minAB < maxCD) return true;
            }
            else if (maxCD > maxAB)
            {
                int minCD = Math.Min(c, d);
                if (minCD < maxAB) return true;
            }
            else if (maxAB == maxCD) return true;

            return false;
        }

        /// <summary>
        /// Integer segment test using y = slope*x + intercept, with slope 0 for both vertical and
        /// horizontal segments, so dx and dy pick the case. Zero-length segments never collide.
        /// </summary>
        public static bool LineCollisionTest(Point p1, Point p2, Point s1, Point s2)
        {
            float tmpDX = p2.X - p1.X;
            float tmpDY = p2.Y - p1.Y;

            if (tmpDX == 0 && tmpDY == 0) return false;

            float a = (tmpDX == 0 || tmpDY == 0) ? 0 : (tmpDY / tmpDX);
            float b = p1.Y - a * p1.X;

            float tmpSDX = s2.X - s1.X;
            float tmpSDY = s2.Y - s1.Y;

            if (tmpSDX == 0 && tmpSDY == 0) return false;

            float c = (tmpSDX == 0 || tmpSDY == 0) ? 0 : (tmpSDY / tmpSDX);
            float d = s1.Y - c * s1.X;

            // A vertical p against a vertical s is a Y-range overlap on the same X and a miss
            // elsewhere; a horizontal s can only meet it at (p1.X, s1.Y). The horizontal case
            // below mirrors this.
            if (tmpDX == 0)
            {
                if (tmpSDX == 0 && (p1.X == s1.X))
                {
                    return OverlapedLineCollision(p1.Y, p2.Y, s1.Y, s2.Y);
                }
                if (tmpSDX == 0 && (p1.X != s1.X))
                {
                    return false;
                }
                else if (tmpSDY == 0)
                {
                    Point tmpP3 = new Point(p1.X, s1.Y);
                    return IsPointInLine(p1, p2, tmpP3) && IsPointInLine(s1, s2, tmpP3);
                }
            }

            if (tmpDY == 0)
            {
                if (tmpSDY == 0 && (p1.Y == s1.Y))
                {
                    return OverlapedLineCollision(p1.X, p2.X, s1.X, s2.X);
                }
                if (tmpSDY == 0 && (p1.Y != s1.Y))
                {
                    return false;
                }
                else if (tmpSDX == 0)
                {
                    Point tmpP3 = new Point(s1.X, p1.Y);
                    return IsPointInLine(p1, p2, tmpP3) && IsPointInLine(s1, s2, tmpP3);
                }
            }

            // Coincident lines collide when both ends of s lie on p; otherwise the crossing test
            // below still runs.
            if (a == c)
            {
                if (b == d && IsPointInLine(p1, p2, s1) && IsPointInLine(p1, p2, s2)) return true;
            }


            Point tmpP4 = new Point();
            // Here at most one of a and c is 0 (a straight segment against a sloped one);
            // otherwise x = (b-d)/(c-a). p (0,0)-(10,10) and s (0,10)-(10,0) give a=1, b=0, c=-1,
            // d=10, so the point is (5,5), on both.
            if (a == 0)
            {
                tmpP4 = CalcLineCrossPoint(tmpDX, a, b, c, d, p1, s1);
            }
            else if (c == 0)
            {
                tmpP4 = CalcLineCrossPoint(tmpSDX, c, d, a, b, s1, p1);
            }
            else
            {
                tmpP4.X = (int)((b - d) / (c - a));
                tmpP4.Y = (int)(a * tmpP4.X + b);
            }


            if (IsPointInLine(p1, p2, tmpP4) && IsPointInLine(s1, s2, tmpP4)) return true;

            return false;
        }

        /// <summary>
        /// Identity * Rz * Ry * Rx, so a row vector turns about Z first, then Y, then X.
        /// </summary>
        public static Matrix4 MakeRotationMatrix(float rx, float ry, float rz)
        {
            Matrix4 retVal;

            Matrix4 rmx = Matrix4.CreateRotationX(ToRadian(rx));
            Matrix4 rmy = Matrix4.CreateRotationY(ToRadian(ry));
            Matrix4 rmz = Matrix4.CreateRotationZ(ToRadian(rz));
            retVal = Matrix4.Identity;
            retVal = Matrix4.Mult(retVal, rmz);
            retVal = Matrix4.Mult(retVal, rmy);
            retVal = Matrix4.Mult(retVal, rmx);

            return retVal;
        }

        /// <summary>
        /// v0과 v1이 이루는 각도를 구한다. 단위는 euler degree임.
        /// </summary>
        public static float CalcAngle(RHVector3 v0, RHVector3 v1)
        {
            float innerProduct = DotProduct(v0, v1);
            float len0 = (float)v0.Length;
            float len1 = (float)v1.Length;
            var kk = innerProduct / (len0 * len1);
            // Rounding can push the cosine past ±1, where Acos yields NaN. (1,0,0) and (0,1,0)
            // give 0 and 90 degrees.
            if (kk > 1)
            {
                kk = 1;
            }
            if (kk < -1)
            {
                kk = -1;
            }
            var acos = Math.Acos(kk);
            float rlt = (float)ToDegree((float)acos);
            return rlt;
        }

        /// <summary>
        /// CalcAngle's value signed by n·(v0 x v1), from -180 to 180; parallel or opposite vectors
        /// give 0.
        /// </summary>
        public static float CalcSignedAngle(RHVector3 v0, RHVector3 v1, RHVector3 n)
        {
            if (n == null) return 0F;
            float angle = CalcAngle(v0, v1);
            float sig = Math.Sign(DotProduct(n, CrossProduct(v0, v1)));
            float signed = angle * sig;
            return signed;
        }

        /// <summary>
        /// Length of p1-p0 weighted linearly by its angle to refV, not by cosine: 0° keeps it, 90°
        /// gives 0, 180° negates it. Length 10 at 45° gives 5.
        /// </summary>
        public static float CalcSignedDistance(RHVector3 p0, RHVector3 p1, RHVector3 refV, RHVector3 n)
        {
            var v = p1.Sub(p0);
            if (v.Length == 0) return 0;
            float angle = CalcSignedAngle(v, refV, n);
            angle = Math.Abs(angle);
            float invertedPer = 0;
            if (angle <= 90)
            {
                invertedPer = 1.0F - angle / 90.0F;
            }
            else
            {
                angle -= 90.0F;
                invertedPer = -angle / 90.0F;
            }
            float ret = (float)v.Length * invertedPer;
            return ret;
        }

        public static float ToRadian(float deg)
        {
            return deg * PI / 180;
        }

        public static float ToDegree(float rad)
        {
            return rad * 180 / PI;
        }

        /// <summary>
        /// Reversing the order of the three points flips the normal.
        /// </summary>
        public static RHVector3 CalcNormal(RHVector3 p0, RHVector3 p1, RHVector3 p2)
        {
            var a = p0.Sub(p1);
            var b = p1.Sub(p2);
            var n = a.CrossProduct(b);
            n.NormalizeSafe();
            return n;
        }

        // a에서 b로 향하는 단위 벡터를 Z축 기준으로 angle만큼 회전시킨다.
        public static RHVector3 RotateVector(RHVector3 a, RHVector3 b, float angle)
        {
            RHVector3 ba = b.Sub(a);
            RHVector3 rlt = new RHVector3();

            ba.NormalizeSafe();

            Matrix4 rm = Matrix4.CreateRotationZ(ToRadian(angle));
            Vector3 fv = new Vector3();
            Vector3 bav = ba.asVector3();
            Vector3.TransformVector(ref bav, ref rm, out fv);
            rlt.Set(fv.X, fv.Y, fv.Z);
            return rlt;
        }

        /// <summary>
        /// Returns the point at distance from org along org-&gt;end turned by angle degrees about
        /// Z: org (0,0,0), end (2,0,0), angle 90 and distance 3 give about (0,3,0).
        /// </summary>
        public static RHVector3 GetRotatedVector(RHVector3 org, RHVector3 end, float angle, float distance)
        {
            RHVector3 oe = end.Sub(org);
            oe.NormalizeSafe();

            RHVector3 d = RotateVector(org, end, angle);
            d.MulInternal(distance);
            return org.Add(d);
        }

        /// <summary>
        /// Scale * Rotation scales along the object's own axes before rotating; Rotation * Scale
        /// rotates first, then scales along world axes.
        /// </summary>
        public static Matrix4 MulRSMatrix(Matrix4 rotMat, Matrix4 scaMat, bool scaleOnLocalAxis)
        {
            Matrix4 ret;
            if (scaleOnLocalAxis)
            {
                ret = Matrix4.Mult(scaMat, rotMat);
            }
            else
            {
                ret = Matrix4.Mult(rotMat, scaMat);
            }

            return ret;
        }

        /// <summary>
        /// Turns curV onto dstV about their cross product. Opposite vectors have no axis, so 180°
        /// about X is used; equal ones give Identity. Both checks are exact, so near cases take the
        /// axis-angle branch.
        /// </summary>
        public static Matrix4 GetRotationMatrix(RHVector3 curV, RHVector3 dstV)
        {
            curV.NormalizeSafe();
            dstV.NormalizeSafe();
            RHVector3 axis = curV.CrossProduct(dstV);
            double dot = curV.DotProduct(dstV) / (curV.Length * dstV.Length);
            if (dot > 1) dot = 1;
            if (dot < -1) dot = -1;

            double angle = Math.Acos(dot);

            Matrix4 rx;

            if (angle == Math.PI && axis.Length == 0)
            {
                rx = Matrix4.CreateRotationX(ToRadian(180));
            }
            else if (angle == 0)
            {
                return Matrix4.Identity;
            }
            else
            {
                rx = Matrix4.CreateFromAxisAngle(axis.asVector3(), (float)angle);
            }

            return rx;
        }

        /// <summary>
        /// Takes the angle in radians and uses the axis unnormalised, so the axis needs unit length
        /// for a pure rotation.
        /// </summary>
        public static Matrix4 GetMatrixFromAxisAngle(RHVector3 axis, float angle)
        {
            double c = Math.Cos(angle);
            double s = Math.Sin(angle);
            double t = 1 - c;

            Matrix4 mat = Matrix4.Identity;

            //http://en.wikipedia.org/wiki/Rotation_matrix
            mat.M11 = (float)(c + axis.X * axis.X * t);
            mat.M22 = (float)(c + axis.Y * axis.Y * t);
            mat.M33 = (float)(c + axis.Z * axis.Z * t);

            double tmp1 = axis.X * axis.Y * t;
            double tmp2 = axis.Z * s;
            mat.M21 = (float)(tmp1 + tmp2);
            mat.M12 = (float)(tmp1 - tmp2);
            tmp1 = axis.X * axis.Z * t;
            tmp2 = axis.Y * s;
            mat.M31 = (float)(tmp1 - tmp2);
            mat.M13 = (float)(tmp1 + tmp2);
            tmp1 = (float)(axis.Y * axis.Z * t);
            tmp2 = axis.X * s;
            mat.M32 = (float)(tmp1 + tmp2);
            mat.M23 = (float)(tmp1 - tmp2);

            return mat;
        }

        /// <summary>
        /// Row lengths of the upper 3x3 are the scale factors; a rotation with uniform scale 2
        /// gives (2,2,2).
        /// </summary>
        public static RHVector3 DecomposeScale(Matrix4 matrix)
        {
            RHVector3 scale = new RHVector3(1.0F, 1.0F, 1.0F);
            RHVector3 vX = new RHVector3(matrix.Row0.X, matrix.Row0.Y, matrix.Row0.Z);
            RHVector3 vY = new RHVector3(matrix.Row1.X, matrix.Row1.Y, matrix.Row1.Z);
            RHVector3 vZ = new RHVector3(matrix.Row2.X, matrix.Row2.Y, matrix.Row2.Z);
            scale.Set(vX.Length, vY.Length, vZ.Length);
            return scale;
        }

        /// <summary>
        /// Z comes from atan2(M12, M11), Y from asin(M13) and X from atan2(M23, M33), stored as (X,
        /// Y, Z). Expects no scale, since M13 goes straight into Asin; identity gives (0,0,0).
        /// </summary>
        public static RHVector3 DecomposeRotation(Matrix4 matrix)
        {
            RHVector3 rot = new RHVector3();

            double theta2 = HyMath.ToDegree((float)(Math.Atan2(matrix.M12, matrix.M11)));
            double phi2 = HyMath.ToDegree((float)(Math.Asin(matrix.M13)));
            double psi2 = HyMath.ToDegree((float)(Math.Atan2(matrix.M23, matrix.M33)));

            rot.Set(psi2, phi2, theta2);

            return rot;

        }
    }
}
