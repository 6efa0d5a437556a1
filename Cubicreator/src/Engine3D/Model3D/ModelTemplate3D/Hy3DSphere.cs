/*
 * Builds a non-pickable sphere mesh. CalculateVertices2 makes a grid of rings by segments points,
 * and CalculateElements turns the grid cells into triangle indices. MakeSphere expands those
 * indices into a flat vertex array for a triangle-list mesh in translucent magenta. Setting
 * Radious rebuilds it with the stored segment count.
 */
using System;
using Cubicreator.Engine3D.Model3D;
using OpenTK;
using OpenTK.Graphics.OpenGL;


namespace Cubicreator.Engine3D.Model3D.ModelTemplate3D
{
	public class Hy3DSphere : Hy3DModel
	{
		float m_Radius;
		int m_Segements;

		Hy3DColor m_Color = new Hy3DColor(1, 0, 1, 0.5f);

		public Hy3DSphere(object context, string name, float fRadius, int nSegement)
			: base(context, name)
		{
			this.m_Radius = fRadius;
			this.m_Segements = nSegement;
			this.MakeSphere(fRadius, nSegement);
			Pickable = false;
		}

		/// <summary>
		/// Rebuilds the whole mesh on every set, using the segment count kept from the constructor.
		/// </summary>
		public float Radious { get { return m_Radius; } set { m_Radius = value; MakeSphere(m_Radius, m_Segements); } }

		private void MakeSphere(float radius, int segement)
		{
			RHVector3[] arrPos = CalculateVertices2(radius, radius, segement, segement);
			ushort[] arrIndex = CalculateElements(radius, radius, segement, segement);

			// Each index becomes its own three floats, so vertices shared by triangles are
			// repeated and no index buffer is used.
			float[] arrVertices = new float[arrIndex.Length * 3];
			int nIdx = 0;
			foreach (ushort index in arrIndex)
			{
				RHVector3 oArrPos = arrPos[index];
				arrVertices[nIdx] = oArrPos.X;
				arrVertices[nIdx + 1] = oArrPos.Y;
				arrVertices[nIdx + 2] = oArrPos.Z;
				nIdx += 3;
			}

			UpdateMesh(Mesh, arrVertices, m_Color);
		}

		static private RHVector3[] CalculateVertices2(float radius, float height, int segments, int rings)
		{
			RHVector3[] pos = new RHVector3[segments * rings];
			int nIdx = 0;
			for (double ring = 0; ring < rings; ring++)
			{
				// phi runs from 0 to pi (pole to pole) and theta from 0 to 2 pi inclusive, so the
				// first and last points of each ring coincide. Both counts must be at least 2, or
				// the division is by zero.
				double phi = ring / (rings - 1) * Math.PI;

				for (double segment = 0; segment < segments; segment++)
				{
					double theta = segment / (segments - 1) * Math.PI * 2;

					Vector3 p;
					p.X = (float)(radius * Math.Sin(phi) * Math.Cos(theta));
					p.Y = (float)(height * Math.Cos(phi));
					p.Z = (float)(radius * Math.Sin(phi) * Math.Sin(theta));

					pos[nIdx] = new RHVector3(p);
					nIdx++;
				}
			}
			return pos;
		}

		private static ushort[] CalculateElements(float radius, float height, int segments, int rings)
		{
			int num_vertices = segments * rings;
			// Sized for segments x rings x 6 entries, but only (rings - 1) x (segments - 1) x 6
			// are filled. With 4 x 4, 54 of 96 are written. The rest stay 0, and MakeSphere
			// expands them to copies of vertex 0.
			ushort[] indices = new ushort[num_vertices * 6];

			ushort i = 0;
			// The byte counters and the ushort write position require small grids: fewer than 256
			// rings and segments, and at most 65535 indices.
			for (byte y = 0; y < rings - 1; y++)
			{
				for (byte x = 0; x < segments - 1; x++)
				{

					indices[i++] = (ushort)(y * segments + x);
					indices[i++] = (ushort)((y + 1) * segments + x);
					indices[i++] = (ushort)((y + 1) * segments + x + 1);
					indices[i++] = (ushort)((y + 1) * segments + x + 1);
					indices[i++] = (ushort)(y * segments + x + 1);
					indices[i++] = (ushort)(y * segments + x);

				}
			}
			// Throws IndexOutOfRangeException if any index falls outside the rings x segments
			// grid.
			foreach (int index in indices)
			{
				if (index >= segments * rings) throw new IndexOutOfRangeException();
			}
			return indices;
		}

		void UpdateMesh(Hy3DMesh oMesh, float[] arrVertices, Hy3DColor oColor)
		{
			oMesh.DrawMode = BeginMode.Triangles;
			oMesh.SetVertices(arrVertices);
			oMesh.MakeNormal();
			oMesh.SetColor(oColor);
			oMesh.UseDrawingTwoSides = true;
		}

	};
}
