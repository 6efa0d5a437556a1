/*
 * Tests supports on a T-shaped model whose arms overhang the bed. It covers three cases: a guide
 * support placed by a click from below, automatic supports along the whole overhang, and a
 * hexagonal stage lifting the model. Each test opens the T with OpenT, sets the support or stage
 * manager's type, acts as the editor would and checks the result, in two cases also that undo
 * removes it. The support editor and the changed radius settings are set back in finally blocks.
 */
using System.Linq;
using Cubicreator.Engine3D.Model3D;
using Cubicreator.Engine3D.Model3D.ModelTemplate3D;
using Cubicreator.Properties;
using Cubicreator.UICore;
using Xunit;

namespace Cubicreator.Tests
{
    public class SupportTests
    {
        /// <summary>
        /// A "T": a 10 x 10 column 20 high under a 40 x 10 plate, whose arms overhang the bed.
        /// </summary>
        static Hy3DPrintModel OpenT()
        {
            // Each array is a box's min corner and then its max corner. The column is x 15 to 25,
            // y 0 to 10, z 0 to 20, and the plate is x 0 to 40, z 20 to 25. Single expects both
            // boxes in one model.
            return Gui.Open(Gui.Boxes("tee", new float[] { 15, 0, 0, 25, 10, 20 }, new float[] { 0, 0, 20, 40, 10, 25 })).Single();
        }

        [Fact]
        public void GuideSupportUnderOverhangReachesBedAndUndoRemovesIt()
        {
            Gui.Run(() =>
            {
                Hy3DPrintModel oModel = OpenT();
                Settings oSet = Settings.Default;
                float[] arrPrev = { oSet.Support_V_Top, oSet.Support_V_Middle, oSet.Support_V_Bottom };
                try
                {
                    oSet.Support_V_Top = 0.4f; oSet.Support_V_Middle = 0.9f; oSet.Support_V_Bottom = 1.6f;
                    HySupportManager.GetInstance().SupportType = HySupportType.SUPPORT_GUIDE;
                    // The editor is opened here with true and closed with false in finally.
                    Gui.Cmd.NotifyCommand(null, HyCommandType.CMD_MANUAL_SUPPORT_EDITOR_UPDATE, true);
                    Gui.Camera(HyCommandType.CMD_GL_VIEW_BOTTOM);
                    RHBoundingBox b = oModel.BoundingBox;
                    // From the bottom camera this point lies on the plate's underside, 4 mm in
                    // from the left end and at mid depth. For example, with the box at the origin
                    // it is (4, 5, 20).
                    Gui.Click(new RHVector3(b.xMin + 4, (b.yMin + b.yMax) / 2, b.zMin + 20));

                    Hy3DSupport oSupport = oModel.GetChildList().OfType<Hy3DSupport>().Single();
                    // The precision argument counts decimal places: one place for the contact
                    // height, whole units for X, and two for the foot on the bed.
                    Assert.Equal(b.zMin + 20, oSupport.TopCollision.BedPosition.Z, 1);
                    Assert.Equal(b.xMin + 4, oSupport.TopCollision.BedPosition.X, 0);
                    Assert.Equal(0, oSupport.BottomCollision.BedPosition.Z, 2);
                    Assert.Equal(new[] { 0.4f, 0.9f, 1.6f }, new[] { oSupport.TopRadius, oSupport.MiddleRadius, oSupport.BottomRadius });

                    // A rebuild, here for a new top radius, keeps the tip at the contact.
                    oSupport.TopRadius = 0.5f;
                    // The contact's world position is taken back through the inverse modelview
                    // plus the centre offset, into the frame the mesh vertices are compared in.
                    float fContactZ = HyMath.TransformVector(OpenTK.Matrix4.Invert(oModel.ModelviewMat), oSupport.TopCollision.WorldPosition).Add(oModel.CenterOffset).Z;
                    float[] arrVertices = oSupport.Mesh.GetVertices();
                    // The vertices are flat x, y, z triples, and the highest z must still equal
                    // the contact after the rebuild.
                    Assert.Equal(fContactZ, Enumerable.Range(0, arrVertices.Length / 3).Max(i => arrVertices[i * 3 + 2]), 2);

                    // One undo removes the whole support, so the radius change did not leave its
                    // own history step.
                    HyHistoryManager.GetInstance().DoUndo();
                    Assert.Empty(oModel.GetChildList().OfType<Hy3DSupport>());
                }
                finally
                {
                    Gui.Cmd.NotifyCommand(null, HyCommandType.CMD_MANUAL_SUPPORT_EDITOR_UPDATE, false);
                    oSet.Support_V_Top = arrPrev[0]; oSet.Support_V_Middle = arrPrev[1]; oSet.Support_V_Bottom = arrPrev[2];
                }
            });
        }

        [Fact]
        public void AutoSupportsHoldTheWholeOverhangingFace()
        {
            Gui.Run(() =>
            {
                Hy3DPrintModel oModel = OpenT();
                RHBoundingBox b = oModel.BoundingBox;
                HySupportManager oManager = HySupportManager.GetInstance();
                oManager.SupportType = HySupportType.SUPPORT_AUTO;
                HySupportManager.SUPPORT_ANGLE_LIMIT = 45; // the support editor's overhang angle
                Gui.Cmd.NotifyCommand(null, HyCommandType.CMD_MANUAL_SUPPORT_EDITOR_UPDATE, true);
                try
                {
                    // Generate, then Make, as the support editor's buttons do.
                    oManager.GenerateAutoSupport();
                    // Each step is waited on until idle, so Make starts only after generation has
                    // finished.
                    Gui.Pump(() => HyStatusManager.GetInstance().State == HyStatusManager.HyStatusState.STATE_IDLE);
                    oManager.MakeAutoSupport();
                    Gui.Pump(() => HyStatusManager.GetInstance().State == HyStatusManager.HyStatusState.STATE_IDLE);

                    // The arms' underside is one 40 x 10 face: supports reach both outer ends of it.
                    float[] arrX = oModel.GetChildList().OfType<Hy3DSupportEx>().Single().GetChildList().OfType<Hy3DSupport>()
                        .Select(o => o.TopCollision.BedPosition.X).ToArray();
                    // All supports sit under one Hy3DSupportEx. Contacts within 3 mm of both ends
                    // show that the whole face is held, not only its middle.
                    Assert.Contains(arrX, x => x < b.xMin + 3);
                    Assert.Contains(arrX, x => x > b.xMax - 3);
                }
                finally
                {
                    Gui.Cmd.NotifyCommand(null, HyCommandType.CMD_MANUAL_SUPPORT_EDITOR_UPDATE, false);
                }
            });
        }

        [Fact]
        public void StageAddedUnderModelHasChosenSidesAndSize()
        {
            Gui.Run(() =>
            {
                Hy3DPrintModel oModel = OpenT();
                float fZ = oModel.Position.Z;
                HyStageManager.GetInstance().CurrentType = HyStageType.HY_STAGE_TYPE_HEXAGON;
                HyStageManager.GetInstance().ExecuteCheckAction(true);

                Hy3DPedestal oStage = oModel.GetChildList().OfType<Hy3DPedestal>().Single();
                Assert.Equal(6, oStage.PolygonCount);
                // The stage is 0.75 of the T's 40 mm length, so 30.
                Assert.Equal(40 * 0.75f, oStage.StageSize, 2);
                // The model stands on its stage (3 high) on the bed, and back on the bed without it.
                Assert.Equal(0, oModel.BoundingBox.zMin, 2);
                Assert.Equal(fZ + 3, oModel.Position.Z, 2);

                HyHistoryManager.GetInstance().DoUndo();
                Assert.Empty(oModel.GetChildList().OfType<Hy3DPedestal>());
                // Undo takes the stage off and puts the model back at its earlier Z.
                Assert.Equal(fZ, oModel.Position.Z, 2);
            });
        }
    }
}
