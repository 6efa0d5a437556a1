/*
 * Checks the geometry helpers against hand-worked numbers: HyMath's rotation, translation and
 * inverse on a vector and on a bounding box, turning a face normal onto the bed, a model's base
 * normal, Hy3DUtil.CalcScale for a size entered on one axis or on all, and the KDTree
 * nearest-neighbour search with a count limit and a distance threshold. The Near helpers compare
 * to three decimal places, so rounding in the matrix math does not fail the asserts.
 */
using System.Collections.Generic;
using Cubicreator.Engine3D.Model3D;
using KDTree;
using OpenTK;
using Xunit;

namespace Cubicreator.Tests
{
    public class GeometryTests
    {
        static void Near(double dExpected, double dActual)
        {
            Assert.Equal(dExpected, dActual, 3);
        }

        static void Near(RHVector3 pvExpected, RHVector3 pvActual)
        {
            Near(pvExpected.X, pvActual.X);
            Near(pvExpected.Y, pvActual.Y);
            Near(pvExpected.Z, pvActual.Z);
        }

        [Fact]
        public void RotationAndTranslationMoveVectorsAndTheirBox()
        {
            // Matrix4.Mult applies the rotation first and the translation second to a row vector:
            // (1, 0, 0) turned 90 degrees about Z is (0, 1, 0), and shifted by (10, 0, 5) it
            // becomes (10, 1, 5).
            Matrix4 mat = Matrix4.Mult(HyMath.MakeRotationMatrix(0, 0, 90), Matrix4.CreateTranslation(10, 0, 5));
            RHVector3 pv = HyMath.TransformVector(mat, new RHVector3(1, 0, 0));
            Near(new RHVector3(10, 1, 5), pv);
            Near(new RHVector3(1, 0, 0), HyMath.TransformVector(Matrix4.Invert(mat), pv));

            RHBoundingBox oBox = new RHBoundingBox();
            for (int i = 0; i < 8; i++)
            {
                // Bits 0, 1 and 2 of i pick the x, y and z ends of a 2 x 4 x 6 box at the origin.
                // The turn maps x 0..2, y 0..4 to x -4..0, y 0..2, and the shift moves this to x
                // 6..10, y 0..2, z 5..11, giving size (4, 2, 6) and center (8, 1, 8).
                oBox.Add(HyMath.TransformVector(mat, new RHVector3((i & 1) * 2, (i >> 1 & 1) * 4, (i >> 2) * 6)));
            }
            Near(new RHVector3(4, 2, 6), oBox.Size);
            Near(new RHVector3(8, 1, 8), oBox.Center);
        }

        [Fact]
        public void FaceNormalIsTurnedOntoTheBedAndTheBaseNormalPointsDown()
        {
            // The three normals are one at right angles to the target, a slanted unit vector, and
            // (0, 0, 1), which is the exact opposite of the target (0, 0, -1).
            foreach (RHVector3 pvNormal in new[] { new RHVector3(1, 0, 0), new RHVector3(0, 0.6, 0.8), new RHVector3(0, 0, 1) })
            {
                Matrix4 rot = HyMath.GetRotationMatrix(new RHVector3(pvNormal), new RHVector3(0, 0, -1));
                Near(new RHVector3(0, 0, -1), HyMath.TransformVector(rot, pvNormal));
            }

            Hy3DPrintModel oModel = new Hy3DPrintModel(null, "model", 0);
            oModel.RSMatrix = Matrix4.CreateRotationX(HyMath.ToRadian(90));
            // Position is set so the asserted unit normal also shows that the model's translation
            // does not enter it.
            oModel.Position = new RHVector3(30, 40, 5);
            Near(new RHVector3(0, -1, 0), Hy3DUtil.GenerateBaseNormal(oModel));
        }

        [Fact]
        public void SizeEntryGivesTheScaleUniformOrOnOneAxis()
        {
            RHVector3 pvSize = new RHVector3(10, 20, 40);
            // The expected values follow current scale x entered size / size: 0.5 x 20 / 10 = 1 on
            // X, copied to all axes when the last argument is true; and 1 x 160 / 40 = 4 on Z
            // alone when it is false.
            Near(new RHVector3(1, 1, 1), Hy3DUtil.CalcScale(AXIS.X, 20, pvSize, new RHVector3(0.5, 0.5, 0.5), true));
            Near(new RHVector3(1, 1, 4), Hy3DUtil.CalcScale(AXIS.Z, 160, pvSize, new RHVector3(1, 1, 1), false));
        }

        [Fact]
        public void KdTreeFindsTheNearestWithinAPlainDistance()
        {
            SquareEuclideanDistanceFunction oDistance = new SquareEuclideanDistanceFunction();
            // The point (5, 0) lies outside the rectangle x 0..3, y -1..1, so its distance to the
            // rectangle must equal its squared distance to the nearest point (3, 0), which is 4.
            Assert.Equal(oDistance.Distance(new double[] { 5, 0 }, new double[] { 3, 0 }),
                oDistance.DistanceToRectangle(new double[] { 5, 0 }, new double[] { 0, -1 }, new double[] { 3, 1 }));

            KDTree<string> oTree = new KDTree<string>(3);
            oTree.AddPoint(new double[] { 11, 0, 0 }, "far");
            oTree.AddPoint(new double[] { 0, 0, 9.5 }, "edge");
            oTree.AddPoint(new double[] { 0, 3, 0 }, "third");
            oTree.AddPoint(new double[] { 0, 0, 0 }, "self");
            oTree.AddPoint(new double[] { -2, 0, 0 }, "second");
            oTree.AddPoint(new double[] { 1, 0, 0 }, "first");

            // The 10.0 limit is met in plain distances: edge at 9.5 is found and far at 11 is not,
            // whereas squared distances would have dropped edge (90.25). Results come nearest
            // first, at 0, 1, 2, 3 and 9.5, and a count of 3 stops after second.
            Assert.Equal(new[] { "self", "first", "second" }, Walk(oTree.NearestNeighbors(new double[] { 0, 0, 0 }, 3, 10.0)));
            NearestNeighbour<string> oAll = oTree.NearestNeighbors(new double[] { 0, 0, 0 }, 10, 10.0);
            Assert.Equal(new[] { "self", "first", "second", "third", "edge" }, Walk(oAll));
            // Reset rewinds the result, so a second walk returns the same five entries.
            oAll.Reset();
            Assert.Equal(5, Walk(oAll).Count);
        }

        static List<string> Walk(NearestNeighbour<string> oFound)
        {
            List<string> list = new List<string>();
            while (oFound.MoveNext())
            {
                list.Add(oFound.Current);
            }
            return list;
        }
    }
}
