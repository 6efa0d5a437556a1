/*
 * Builds one box from six quads, writes it as a binary STL, an ASCII STL or an OBJ file in the
 * temp folder, and loads each file through Hy3DPrintModel.Load_Async inside Gui.Run. The first
 * test checks that all three formats give the same triangle count, size, name and a place on the
 * bed. The second moves, turns and scales the loaded model through the shared manipulator of
 * Gui.Ctrl, then copies it. Load deletes the file once it is read, so each call writes a fresh
 * one.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;
using Cubicreator.Engine3D.Model3D;
using Xunit;

namespace Cubicreator.Tests
{
    public class ModelTests
    {
        // A 10 x 20 x 30 box from (5, 5, 5) as six quads of corner indices.
        static readonly int[] QUADS = { 0, 2, 3, 1, 4, 5, 7, 6, 0, 1, 5, 4, 2, 6, 7, 3, 0, 4, 6, 2, 1, 3, 7, 5 };

        static float[] Corner(int i)
        {
            // Bit 0 of i picks x, bit 1 picks y and bit 2 picks z, so corner 6 is (5, 25, 35).
            return new float[] { 5 + (i & 1) * 10, 5 + (i >> 1 & 1) * 20, 5 + (i >> 2) * 30 };
        }

        static int[] Triangles()
        {
            int[] arrTri = new int[36];
            for (int q = 0; q < 6; q++)
            {
                int[] c = { QUADS[q * 4], QUADS[q * 4 + 1], QUADS[q * 4 + 2], QUADS[q * 4 + 3] };
                // Each quad a, b, c, d becomes the triangles a, b, c and a, c, d, giving 12
                // triangles and 36 indices.
                Array.Copy(new[] { c[0], c[1], c[2], c[0], c[2], c[3] }, 0, arrTri, q * 6, 6);
            }
            return arrTri;
        }

        static string WriteBox(string strKind)
        {
            string strPath = Path.Combine(Path.GetTempPath(), "t1_box_" + strKind + (strKind == "obj" ? ".obj" : ".stl"));
            int[] arrTri = Triangles();
            if (strKind == "binary")
            {
                using (BinaryWriter bw = new BinaryWriter(File.Create(strPath)))
                {
                    // Binary STL layout: an 80-byte header and a 4-byte facet count of 12, then
                    // for each facet a 12-byte zero normal, nine floats for the three corners and
                    // a 2-byte attribute word, 50 bytes each, so 684 bytes in all.
                    bw.Write(new byte[80]);
                    bw.Write(12);
                    for (int i = 0; i < 36; i += 3)
                    {
                        bw.Write(new byte[12]);
                        for (int j = 0; j < 3; j++)
                            foreach (float f in Corner(arrTri[i + j])) bw.Write(f);
                        bw.Write((short)0);
                    }
                }
                return strPath;
            }
            StringBuilder sb = new StringBuilder();
            if (strKind == "ascii")
            {
                sb.Append("solid box\n");
                for (int i = 0; i < 36; i += 3)
                {
                    // Both STL forms carry zero normals, so the asserts depend only on the
                    // corners.
                    sb.Append("  facet normal 0 0 0\n    outer loop\n");
                    for (int j = 0; j < 3; j++)
                        sb.Append("      vertex " + string.Join(" ", Array.ConvertAll(Corner(arrTri[i + j]), f => f.ToString(CultureInfo.InvariantCulture))) + "\n");
                    sb.Append("    endloop\n  endfacet\n");
                }
                sb.Append("endsolid box\n");
            }
            else
            {
                for (int i = 0; i < 8; i++)
                    sb.Append("v " + string.Join(" ", Corner(i)) + "\n");
                // The OBJ keeps the quads unsplit, with 1-based v//vn indices and one shared
                // normal, so the loader must split each face to reach the same 12 triangles.
                sb.Append("vn 0 0 1\n");
                for (int q = 0; q < 6; q++)
                    sb.AppendFormat("f {0}//1 {1}//1 {2}//1 {3}//1\n", QUADS[q * 4] + 1, QUADS[q * 4 + 1] + 1, QUADS[q * 4 + 2] + 1, QUADS[q * 4 + 3] + 1);
            }
            File.WriteAllText(strPath, sb.ToString());
            return strPath;
        }

        // As HyStatusManager.DoWork_LoadModel does for each file the user opens.
        static Hy3DPrintModel Load(string strPath)
        {
            Hy3DPrintModel oModel = new Hy3DPrintModel(Gui.Ctrl, "unknown_printModel", 0);
            Assert.True(oModel.Load_Async(new BackgroundWorker(), strPath));
            File.Delete(strPath);
            return oModel;
        }

        static void Near(double dExpected, double dActual)
        {
            Assert.Equal(dExpected, dActual, 3);
        }

        static void AssertSize(double w, double d, double h, Hy3DPrintModel oModel)
        {
            Near(w, oModel.Width);
            Near(d, oModel.Depth);
            Near(h, oModel.Height);
        }

        [Fact]
        public void BinaryAndAsciiStlAndObjLoadWithTheirTrianglesAndSize()
        {
            Gui.Run(() =>
            {
                foreach (string strKind in new[] { "binary", "ascii", "obj" })
                {
                    Hy3DPrintModel oModel = Load(WriteBox(strKind));
                    // 12 triangles times 9 (three corners of three coordinates) is expected for
                    // every format.
                    Assert.Equal(12 * 9, oModel.GetVerticesCount());
                    AssertSize(10, 20, 30, oModel);
                    // The box starts at z = 5 in the file, so a zMin of 0 means loading sets the
                    // model on the bed.
                    Near(0, oModel.BoundingBox.zMin);
                    // The name is expected to be the file name with its extension, taken from the
                    // path.
                    Assert.Equal("t1_box_" + strKind + (strKind == "obj" ? ".obj" : ".stl"), oModel.Name);
                }
            });
        }

        [Fact]
        public void HandleDragsMoveTurnAndScaleTheModelAndItsCopyKeepsTheSize()
        {
            Gui.Run(() =>
            {
                Hy3DPrintModel oModel = Load(WriteBox("binary"));
                Hy3DManipulator oManipulator = Gui.Ctrl.Manipulator;
                oManipulator.SetModel(oModel);
                // Moving the model by 5 on X should shift its box center by exactly that amount.
                double dCenterX = oModel.BoundingBox.Center.X + 5;
                oManipulator.MovePostion(new RHVector3(5, 0, 0));
                Near(dCenterX, oModel.BoundingBox.Center.X);

                // A turn or scale handle applies its change while dragged and finishes on release.
                oManipulator.AddRotationToModel(AXIS.Z, 90);
                oManipulator.ApplyToModel(true, true);
                // A 90 degree turn about Z swaps the width of 10 and the depth of 20, and the
                // unchanged center X shows that the turn goes about the model's own center.
                AssertSize(20, 10, 30, oModel);
                Near(dCenterX, oModel.BoundingBox.Center.X);

                oManipulator.SetModel(oModel);
                oManipulator.AddScaleToModel(AXIS.XYZ, new RHVector3(1, 1, 1));
                oManipulator.ApplyToModel(true, true);
                // The (1, 1, 1) argument doubles every side, from 20 x 10 x 30 to 40 x 20 x 60,
                // and the model still rests on the bed.
                AssertSize(40, 20, 60, oModel);
                Near(0, oModel.BoundingBox.zMin);

                foreach (AXIS eAxis in new[] { AXIS.NONE, AXIS.X })
                {
                    // A copy made with no axis or along X must keep the vertex count and the
                    // doubled size.
                    Hy3DPrintModel oCopy = oModel.copyPrintModel(eAxis);
                    Assert.Equal(oModel.GetVerticesCount(), oCopy.GetVerticesCount());
                    AssertSize(40, 20, 60, oCopy);
                }
            });
        }
    }
}
