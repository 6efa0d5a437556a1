/*
 * Builds a rotation gizmo out of three circles: red for X, green for Y and blue for Z. Each circle
 * holds a hidden ring of triangular arrows as a child. CreateCircleArrow fills that ring by
 * calling CreateArrow once per arrow, and each call appends one triangle to a shared vertex list.
 * GetCircle and GetMesh find a circle again by its child name. SetHighlight takes the active axis
 * and decides which circles and which arrow rings are visible.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cubicreator.Engine3D.Model3D;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace Cubicreator.Engine3D.Model3D.ModelTemplate3D
{
	public class Hy3DRotationManipulator : Hy3DModel
	{
		// circle 
		string ID_ROT_X	= "ManipulatorRotationX";
		string ID_ROT_Y	= "ManipulatorRotationY";
		string ID_ROT_Z	= "ManipulatorRotationZ";
		const string ID_CIRCLE_ARROW = "circle_arrow";
		/// <summary>
		/// Radius of the circles and of the arrow ring; the constructor replaces this default with
		/// its radius argument before anything is built.
		/// </summary>
		float mRadius = 30;
		/// <summary>
		/// Number of arrows per ring; CreateCircleArrow spaces them 360 / 6 = 60 degrees apart.
		/// </summary>
		int mArrowTotal = 6;

		public Hy3DRotationManipulator(object context, string name, float radius) : base(context, name, 0)
		{
			mRadius = radius;
			float fRadius = mRadius;
			// Every circle is drawn with 120 segments.
			int segement = 120;

			Hy3DCircle oRotX = new Hy3DCircle(context, ID_ROT_X, 27, AXIS.X, fRadius, Hy3DColor.Red, segement);
			Hy3DCircle oRotY = new Hy3DCircle(context, ID_ROT_Y, 28, AXIS.Y, fRadius, Hy3DColor.Green, segement);
			Hy3DCircle oRotZ = new Hy3DCircle(context, ID_ROT_Z, 29, AXIS.Z, fRadius, Hy3DColor.Blue, segement);

			AddChild(oRotX);
			AddChild(oRotY);
			AddChild(oRotZ);

			// Every arrow ring starts hidden; SetHighlight shows only the ring on the active axis.
			Hy3DModel oCircleArrwoZ = CreateCircleArrow(new Hy3DColor(0, 0, 1, 1));
			oCircleArrwoZ.Visible = false;
			oRotZ.AddChild(oCircleArrwoZ);

			Hy3DModel oCircleArrwoX = CreateCircleArrow(new Hy3DColor(1, 0, 0, 1));
			// CreateArrow lays the arrows out in the XY plane around Z, so the Z ring is used as
			// built while the X and Y rings get a rotation here.
			oCircleArrwoX.Rotation.Set(0, 90, 0);
			oCircleArrwoX.Visible = false;
			oRotX.AddChild(oCircleArrwoX);

			Hy3DModel oCircleArrwoY = CreateCircleArrow(new Hy3DColor(0, 1, 0, 1));
			oCircleArrwoY.Rotation.Set(-90, 0, 0);
			oCircleArrwoY.Visible = false;
			oRotY.AddChild(oCircleArrwoY);

		}

		void AddToArrayList(List<float> list, RHVector3 v)
		{
			list.Add(v.X);
			list.Add(v.Y);
			list.Add(v.Z);
		}

		/// <summary>
		/// Appends one triangle (9 floats). The apex is at (0, 7.5) and the base corners at (-6,
		/// -7.5) and (6, -7.5). The triangle is shifted by position, then turned about Z by angle
		/// degrees. With position (r, 0, 0) and angle 0 the apex points along +Y, tangent to the
		/// circle.
		/// </summary>
		void CreateArrow(List<float> vertices, float angle, RHVector3 position)
		{
			float scale = 15f;
			float width = 12;
			float halfScale = scale / 2;
			float halfWidth = width / 2;

			GetMesh(AXIS.Z);

			RHVector3 p1 = new RHVector3(0, halfScale, 0);
			RHVector3 p2 = new RHVector3(-halfWidth, -halfScale, 0);
			RHVector3 p3 = new RHVector3(halfWidth, -halfScale, 0);

			p1.AddInternal(position);
			p2.AddInternal(position);
			p3.AddInternal(position);

			// An angle of 0 skips the matrix, which leaves the points where a zero rotation would.
			if (angle > 0)
			{
				var m = OpenTK.Matrix4.CreateRotationZ(HyMath.ToRadian(angle));
				p1 = HyMath.TransformVector(m, p1);
				p2 = HyMath.TransformVector(m, p2);
				p3 = HyMath.TransformVector(m, p3);
			}

			AddToArrayList(vertices, p1);
			AddToArrayList(vertices, p2);
			AddToArrayList(vertices, p3);
		}

		Hy3DModel CreateCircleArrow(Hy3DColor color)
		{
			var model = new Hy3DModel(Context, ID_CIRCLE_ARROW);
			var vertices = new List<float>();

			// With six arrows the angles are 0, 60, ..., 300, giving 6 x 3 x 3 = 54 floats in one
			// mesh.
			float total = mArrowTotal;
			for (int i = 0; i < total; i++)
			{
				CreateArrow(vertices, i * (360f / total), new RHVector3(mRadius, 0, 0));
			}

			model.Mesh.SetVertices(vertices.ToArray());
			model.Mesh.ReceiveLight = false;
			model.Mesh.UseDepthTest = false;
			model.SetColor(color);
			model.Mesh.UseDrawingTwoSides = true;
			return model;
		}

		/// <summary>
		/// Maps an axis to its child name and casts the child to Hy3DCircle; only X, Y and Z have a
		/// name.
		/// </summary>
		Hy3DCircle GetCircle(AXIS axis)
		{
			string name = "";
			if (axis == AXIS.X) name = ID_ROT_X;
			if (axis == AXIS.Y) name = ID_ROT_Y;
			if (axis == AXIS.Z) name = ID_ROT_Z;

			Hy3DCircle c = (Hy3DCircle)GetChild(name);
			if (c != null) return c;
			return null;
		}

		public Hy3DMesh GetMesh(AXIS axis)
		{
			return GetCircle(axis).Mesh;
		}


		/// <summary>
		/// For each circle, the active state goes only to the circle matching axis, and pickTest is
		/// passed on unchanged. For axis Y, X and Z are hidden and Y is shown with its arrows; for
		/// NONE all three circles are shown and every arrow ring is hidden.
		/// </summary>
		public void SetHighlight(AXIS axis, bool activeRotation, bool pickTest)
		{
			Hy3DCircle c;

			c = GetCircle(AXIS.X);
			if (c != null)
			{
				c.SetState(axis == AXIS.X ? activeRotation : false, pickTest);
				c.Visible = (axis == AXIS.X || axis == AXIS.NONE);

				Hy3DModel cm = (Hy3DModel)c.GetChild(ID_CIRCLE_ARROW);
				cm.Visible = axis == AXIS.X ? true : false;
			}

			c = GetCircle(AXIS.Y);
			if (c != null)
			{
				c.SetState(axis == AXIS.Y ? activeRotation : false, pickTest);
				c.Visible = (axis == AXIS.Y || axis == AXIS.NONE);

				Hy3DModel cm = (Hy3DModel)c.GetChild(ID_CIRCLE_ARROW);
				cm.Visible = axis == AXIS.Y ? true : false;
			}

			c = GetCircle(AXIS.Z);
			if (c != null)
			{
				c.SetState(axis == AXIS.Z ? activeRotation : false, pickTest);
				c.Visible = (axis == AXIS.Z || axis == AXIS.NONE);

				Hy3DModel cm = (Hy3DModel)c.GetChild(ID_CIRCLE_ARROW);
				cm.Visible = axis == AXIS.Z ? true : false;
			
			}
		}
	};
}
