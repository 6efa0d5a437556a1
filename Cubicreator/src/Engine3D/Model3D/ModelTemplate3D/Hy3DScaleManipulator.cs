/*
 * Builds a scale gizmo from four cubes built with the argument 8. There is one per axis, placed
 * size units out along +X, -Y and +Z, plus a white one at the origin for uniform XYZ scaling. Each
 * cube gets its own picking id, 30 to 33, so a pick result can tell which handle was hit.
 * SetHighlight lights at most one cube, the one matching the given axis.
 */
using Cubicreator.Engine3D.Model3D;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;

namespace Cubicreator.Engine3D.Model3D.ModelTemplate3D
{
	public class Hy3DScaleManipulator : Hy3DModel
	{
		Hy3DCube mCube0;
		Hy3DCube mCube1;
		Hy3DCube mCube2;
		Hy3DCube mCube3;

		float mSize = 30;

		public Hy3DScaleManipulator(object context, string name, float size)
			: base(context, name)
		{
			mSize = size;
			mCube0 = CreateScaleCube("cubeX", 30, Hy3DColor.Red, new RHVector3(size, 0, 0));
			// The Y handle sits on the negative Y side, unlike the X and Z handles.
			mCube1 = CreateScaleCube("cubeY", 31, Hy3DColor.Green, new RHVector3(0, -size, 0));
			mCube2 = CreateScaleCube("cubeZ", 32, Hy3DColor.Blue, new RHVector3(0, 0, size));
			mCube3 = CreateScaleCube("cubeXYZ", 33, Hy3DColor.White, new RHVector3(0, 0, 0));

			this.AddChild(mCube0);
			this.AddChild(mCube1);
			this.AddChild(mCube2);
			this.AddChild(mCube3);
		}

		Hy3DCube CreateScaleCube(string name, uint axis, Hy3DColor color, RHVector3 position)
		{
			Hy3DCube cube = new Hy3DCube(Context, name, 8);
			cube.Mesh.ReceiveLight = false;
			cube.Mesh.SetColor(color);
			cube.SetPickingId(axis);
			cube.Position.Set(position);
			return cube;
		}

		/// <summary>
		/// Every call clears the cubes that don't match axis, so passing an axis with no cube, or
		/// highlight false, leaves all four unlit.
		/// </summary>
		public void SetHighlight(bool highlight, AXIS axis)
		{
			mCube0.SetHighlight(axis == AXIS.X ? highlight : false);
			mCube1.SetHighlight(axis == AXIS.Y ? highlight : false);
			mCube2.SetHighlight(axis == AXIS.Z ? highlight : false);
			mCube3.SetHighlight(axis == AXIS.XYZ ? highlight : false);
		}

	}
	
};
