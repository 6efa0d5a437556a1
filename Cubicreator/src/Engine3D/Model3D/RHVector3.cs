/*
 * Models a mutable three-float vector used for positions, directions and per-axis sizes, with
 * arithmetic, dot and cross products, length and conversion to OpenTK types. Every constructor and
 * in-place operation stores its result through Set, so Set is the one place the three components
 * are written. Because instances are shared by reference, a caller holding a vector sees in-place
 * changes made through any other reference. The new-result operations leave both operands
 * untouched.
 */
using System;
using OpenTK;

namespace Cubicreator.Engine3D.Model3D
{
    /// <summary>
    /// A 3D vector of floats. It is a reference type: properties hand out the stored vector, so
    /// Position.Z += 1 changes the model. Add, Sub, Mul, Div, CrossProduct and Invert return new
    /// vectors; the *Internal methods, Scale and NormalizeSafe change this one.
    /// </summary>
    public class RHVector3
    {
        /// <summary>
        /// Public setters let callers change single components directly, and Equals and GetHashCode
        /// always follow the current values.
        /// </summary>
        public float X { get; set; }
        public float Y { get; set; }
        public float Z { get; set; }

        /// <summary>
        /// The parameterless form leaves all three components at 0.
        /// </summary>
        public RHVector3()
        {
        }
        public RHVector3(float x, float y, float z)
        {
            Set(x, y, z);
        }
        /// <summary>
        /// Doubles are narrowed to float through Set(double), so any precision beyond float is
        /// lost.
        /// </summary>
        public RHVector3(double x, double y, double z)
        {
            Set(x, y, z);
        }
        /// <summary>
        /// Copies the three values, so the new vector is independent of v afterwards.
        /// </summary>
        public RHVector3(RHVector3 v)
        {
            Set(v);
        }
        public RHVector3(Vector3 v)
        {
            Set(v.X, v.Y, v.Z);
        }

        public float Length
        {
            // Squares are summed in float before the square root is taken, so (3,4,0) gives 5.
            get { return (float)Math.Sqrt(X * X + Y * Y + Z * Z); }
        }

        public void Set(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }
        public void Set(double x, double y, double z)
        {
            Set((float)x, (float)y, (float)z);
        }
        public void Set(RHVector3 v)
        {
            Set(v.X, v.Y, v.Z);
        }

        #region new vector results
        public RHVector3 Add(RHVector3 v)
        {
            return new RHVector3(X + v.X, Y + v.Y, Z + v.Z);
        }
        public RHVector3 Sub(RHVector3 v)
        {
            return new RHVector3(X - v.X, Y - v.Y, Z - v.Z);
        }
        public RHVector3 Mul(float f)
        {
            return new RHVector3(X * f, Y * f, Z * f);
        }
        /// <summary>
        /// Component-wise product, e.g. a size times a per-axis scale.
        /// </summary>
        public RHVector3 Mul(RHVector3 v)
        {
            return new RHVector3(X * v.X, Y * v.Y, Z * v.Z);
        }
        public RHVector3 Div(float f)
        {
            return new RHVector3(X / f, Y / f, Z / f);
        }
        public RHVector3 Div(RHVector3 v)
        {
            // Divides component by component. A zero component in v yields infinity or NaN under
            // float rules, not an exception.
            return new RHVector3(X / v.X, Y / v.Y, Z / v.Z);
        }
        public RHVector3 CrossProduct(RHVector3 v)
        {
            // Right-handed cross product: (1,0,0) with (0,1,0) gives (0*0-0*1, 0*0-1*0, 1*1-0*0) =
            // (0,0,1). Swapping the operands negates the result.
            return new RHVector3(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X);
        }
        public RHVector3 Invert()
        {
            return new RHVector3(-X, -Y, -Z);
        }
        #endregion

        #region in place
        public void AddInternal(RHVector3 v)
        {
            Set(X + v.X, Y + v.Y, Z + v.Z);
        }
        /// <summary>
        /// Adds the same scalar to every component, so (1,2,3) with 0.5 becomes (1.5,2.5,3.5).
        /// </summary>
        public void AddInternal(float f)
        {
            Set(X + f, Y + f, Z + f);
        }
        public void MulInternal(RHVector3 v)
        {
            Set(X * v.X, Y * v.Y, Z * v.Z);
        }
        public void MulInternal(float f)
        {
            Set(X * f, Y * f, Z * f);
        }
        public void DivInternal(RHVector3 v)
        {
            Set(X / v.X, Y / v.Y, Z / v.Z);
        }
        public void DivInternal(float f)
        {
            Set(X / f, Y / f, Z / f);
        }
        /// <summary>
        /// Has the same effect as MulInternal(float).
        /// </summary>
        public void Scale(float f)
        {
            MulInternal(f);
        }
        /// <summary>
        /// A zero vector stays zero instead of becoming NaN.
        /// </summary>
        public void NormalizeSafe()
        {
            float len = Length;
            // (0,3,4) has length 5 and becomes (0,0.6,0.8). A NaN length also fails this test, so
            // such a vector is left as it is.
            if (len > 0)
            {
                DivInternal(len);
            }
        }
        #endregion

        public float DotProduct(RHVector3 v)
        {
            return X * v.X + Y * v.Y + Z * v.Z;
        }
        public float Distance(RHVector3 v)
        {
            // Built from a temporary difference vector, so neither operand changes.
            return Sub(v).Length;
        }

        public override bool Equals(object obj)
        {
            RHVector3 v = obj as RHVector3;
            // Compares floats exactly, so values that differ only by rounding are unequal. A
            // vector holding NaN never equals itself.
            return v != null && X == v.X && Y == v.Y && Z == v.Z;
        }
        public override int GetHashCode()
        {
            // The shifts make component order count, so (1,2,3) and (3,2,1) need not collide. The
            // hash follows the mutable components, so a vector changed while used as a dictionary
            // or set key can no longer be found.
            return X.GetHashCode() ^ (Y.GetHashCode() << 2) ^ (Z.GetHashCode() >> 2);
        }

        /// <summary>
        /// Returns an OpenTK struct by value, so later changes to this vector do not reach it.
        /// </summary>
        public Vector3 asVector3()
        {
            return new Vector3(X, Y, Z);
        }
        /// <summary>
        /// W is 1, so a matrix transform applies its translation to the point.
        /// </summary>
        public Vector4 asVector4()
        {
            return new Vector4(X, Y, Z, 1);
        }
    }
}
