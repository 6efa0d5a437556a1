/*
 * Holds one run of G-code moves of a single kind inside a layer and turns it into a drawable mesh.
 * Points are added through AddPoint or Add. MakeMesh then rebuilds the model as lines, flat
 * ribbons or extruded boxes, depending on RenderMode; it is called directly, through
 * SetInstantRenderMode, or lazily from the draw methods while Dirty is set. Colors are per vertex
 * by speed in SPEED mode, or one model color by segment type otherwise. The owning layer supplies
 * the visual mode and layer height. For occlusion culling, DrawOcclusionTest records a sample
 * query for infill, which QueryOcclusionResult and DrawFastOcclusion read back later.
 */
using System;
using OpenTK.Graphics.OpenGL;
using System.Collections.Generic;
using OpenTK;
using System.Linq;
using Cubicreator.Engine3D;
using Cubicreator.Engine3D.Model3D;
using Cubicreator.Engine3D.Model3D.ModelTemplate3D;
using Velvovik.WinFormsUI.Profile;

namespace Cubicreator.Engine3D.Model3D 
{
	public class Hy3DGcodeSegment
	{
		private const float MIN_DISTANCE = 0.00001f;
		private const float TRAVEL_OFFSET = 0.05f;
		private Hy3DControl mContext;
		private Hy3DGcodeLayer mGcodeLayer;
		private Hy3DModel mModel;
		
		private Hy3DModel mPointModel;
		private Hy3DModel mInfo;
		/// <summary>
		/// Picks the printed variants of the homeline and support colors in GetGcodeColor.
		/// </summary>
		private bool mIsPrintingView;
		private SegmentType mType = SegmentType.UNKNOWN;
		private OpenTK.Vector4 mColor = new OpenTK.Vector4(1, 1, 1, 1);
		private bool mVisible = true;
		protected List<ExtMove> mPoints = new List<ExtMove>();
		/// <summary>
		/// True means mPoints is one connected polyline. False means the points are read as
		/// independent pairs (0-1, 2-3, ...).
		/// </summary>
		private bool mStrip = true;
		private float mE;
		private bool mRemoveFlag = false;
		private PathRenderMode mRenderMode = PathRenderMode.LINE;
		private bool mDirty;
		private bool mToneDown;
		private bool mDirtyColor;
		/// <summary>
		/// Zero means no query object exists yet; DrawOcclusionTest creates one on first use.
		/// </summary>
		private uint mQueryId;
		/// <summary>
		/// Starts true, so a segment without a query result is drawn rather than culled.
		/// </summary>
		private bool mPass = true;
		public Hy3DGcodeSegment(object context, SegmentType type, Hy3DGcodeLayer layer)
		{
			mContext = (Hy3DControl)context;
			Type = type;
			mGcodeLayer = layer;
		}
		internal bool IsPrintingView
		{
			get { return mIsPrintingView; }
			set { mIsPrintingView = value; }
		}
		~Hy3DGcodeSegment()
		{

		}

		private void ReleaseModel()
		{
			if (mModel != null)
			{
				mModel.Release();
			}
		}
		private Hy3DControl Context
		{
			get { return mContext; }
			set { mContext = value; }
		}
		public bool Dirty
		{
			get { return mDirty; }
			set { mDirty = value; }
		}

		public bool DirtyColor
		{
			get { return mDirtyColor; }
			set { mDirtyColor = value; }
		}
		/// <summary>
		/// Builds a fresh color on each call, so callers may change it freely. Types with no branch
		/// here, such as RAFT, keep the opaque black start value.
		/// </summary>
		public static Hy3DColor GetGcodeColor(SegmentType type, bool printingView = false)
		{
			Hy3DColor color = new Hy3DColor(0, 0, 0, 1);
			if (type == SegmentType.UNKNOWN || type == SegmentType.SKIRT || type == SegmentType.HOMELINE)
			{
                if (printingView) color.Set(HyMiretoConstant.Theme.GCODE_TYPE_COLOR_PRINTED_HOMELINE);
                else color.Set(HyMiretoConstant.Theme.GCODE_TYPE_COLOR_HOMELINE);
			}
			else if (type == SegmentType.INFILL)
			{
				color.Set(HyMiretoConstant.Theme.GCODE_TYPE_COLOR_INFILL);
			}
			else if (type == SegmentType.INNERWALL)
			{
				color.Set(HyMiretoConstant.Theme.GCODE_TYPE_COLOR_INNERWALL);
			}
			else if (type == SegmentType.OUTERWALL)
			{
				color.Set(HyMiretoConstant.Theme.GCODE_TYPE_COLOR_OUTERWALL);
			}
			else if (type == SegmentType.SUPPORT)
			{
                if (printingView) color.Set(HyMiretoConstant.Theme.GCODE_TYPE_COLOR_PRINTED_SUPPORT);
                else color.Set(HyMiretoConstant.Theme.GCODE_TYPE_COLOR_SUPPORT);
			}
			else if (type == SegmentType.TRAVEL)
			{
				color.Set(HyMiretoConstant.Theme.GCODE_TYPE_COLOR_TRAVEL);
			}
			else if (type == SegmentType.RETRACTION)
			{
				color.Set(HyMiretoConstant.Theme.GCODE_TYPE_COLOR_RETRACTION);
			}
			
			return color;
		}
		public SegmentType Type
		{
			get { return mType; }
			set { mType = value; }
		}
		private Hy3DGcodeLayer GetGCodeLayer()
		{
			return mGcodeLayer;
		}
		public bool Strip
		{
			get { return mStrip; }
			set { mStrip = value; }
		}

		public float E
		{
			get { return mE; }
			set { mE = value; }
		}
		public bool RemoveFlag
		{
			get { return mRemoveFlag; }
			set { mRemoveFlag = value; }
		}
		public List<ExtMove> Points
		{
			get { return mPoints; }
		}

		public ExtMove GetLastPoint()
		{
			return mPoints.Last<ExtMove>();
		}
		public int TotalPoints()
		{
			return mPoints.Count;
		}

		private Hy3DColor GetTypeColor(SegmentType type)
		{
			return GetGcodeColor(type, IsPrintingView);
		}
		public GCodeVisualMode VisualMode
		{
			get { return GetGCodeLayer().GetGCodeVisual().VisualMode; }
		}
		public PathRenderMode RenderMode
		{
			get { return mRenderMode; }
			// Only marks the segment dirty; the mesh is rebuilt on the next draw call that checks
			// Dirty.
			set
			{
				if (value != mRenderMode)
				{
					mRenderMode = value;
					this.Dirty = true;
				}
			}
		}

		/// <summary>
		/// Unlike the RenderMode setter, this rebuilds at once. If the mode is unchanged and no
		/// rebuild is forced, only the color is refreshed, which still applies the new ToneDown;
		/// MakeMesh also recolors on its own.
		/// </summary>
		public void SetInstantRenderMode(PathRenderMode renderMode, bool toneDown, bool forceMakeMesh)
		{
			ToneDown = toneDown;
			if (mRenderMode != renderMode || forceMakeMesh)
			{
				mRenderMode = renderMode;
				MakeMesh();
			}
			else UpdateColor();
		}

		public Hy3DModel Model
		{
			get { return mModel; }
		}

		private float Height
		{
			get { return GetGCodeLayer().LayerHeight; }
		}

		public bool ToneDown
		{
			get { return mToneDown; }
			set
			{
				if (value != mToneDown)
				{
					mToneDown = value;
				}
			}
		}
		public void Release()
		{
			if (mModel != null)
			{
				mModel.Release();
			}
		}

		/// <summary>
		/// Divides the stored speed by 60 before the table lookup, e.g. 3000 becomes 50.
		/// </summary>
		private Hy3DColor GetSpeedColor(float s)
		{
			return Hy3DSpeedColorTable.GetSpeedColor((s / 60.0f));
		}

		public void ReleaseInfo()
		{
			if (mInfo != null)
			{
				mInfo.Release();
			}
		}
		/// <summary>
		/// Adds one text label per point, numbered on from startIndex, and returns the next free
		/// number so calls can chain across segments. For example, startIndex 10 with three points
		/// gives labels 10, 11 and 12 and returns 13.
		/// </summary>
		public int MakeIndexText(int startIndex)
		{
			if (mInfo == null)
			{
				mInfo = new Hy3DModel(null, "test_info", uint.MaxValue);
			}
			else
			{
				// An existing info model is released and refilled rather than replaced.
				mInfo.Release();
			}

			int index = startIndex;
			foreach (ExtMove point in mPoints)
			{
				Hy3DText text = new Hy3DText(mContext, "gcode index text");
				text.Position = point.Point;
				text.Text = index.ToString();
				index++;
				mInfo.AddChild(text);
			}
			return index;
		}

		/// <summary>
		/// Appends RGBA as four floats, the per-vertex layout later handed to SetColors.
		/// </summary>
		private void AddColor(List<float> colorList, Hy3DColor c)
		{
			colorList.Add(c.R);
			colorList.Add(c.G);
			colorList.Add(c.B);
			colorList.Add(c.A);
		}
		private void AddTriangleColor(List<float> colorList, Hy3DColor c0, Hy3DColor c1, Hy3DColor c2)
		{
			colorList.Add(c0.R);
			colorList.Add(c0.G);
			colorList.Add(c0.B);
			colorList.Add(c0.A);

			colorList.Add(c1.R);
			colorList.Add(c1.G);
			colorList.Add(c1.B);
			colorList.Add(c1.A);

			colorList.Add(c2.R);
			colorList.Add(c2.G);
			colorList.Add(c2.B);
			colorList.Add(c2.A);

		}

		void AddVertex(List<float> vertices, RHVector3 v)
		{
			vertices.Add(v.X);
			vertices.Add(v.Y);
			vertices.Add(v.Z);

		}

		void AddTriangle(List<float> vertices, RHVector3 v0, RHVector3 v1, RHVector3 v2)
		{
			vertices.Add(v0.X);
			vertices.Add(v0.Y);
			vertices.Add(v0.Z);

			vertices.Add(v1.X);
			vertices.Add(v1.Y);
			vertices.Add(v1.Z);

			vertices.Add(v2.X);
			vertices.Add(v2.Y);
			vertices.Add(v2.Z);

		}

		/// <summary>
		/// Creates the point model with lighting off on first call; on later calls it releases the
		/// existing point model's contents.
		/// </summary>
		private void MakePoint()
		{
			if (mPointModel == null)
			{
				mPointModel = new Hy3DModel(Context, "test_point", uint.MaxValue);
				mPointModel.Mesh.ReceiveLight = false;
			}
			else
			{
				mPointModel.Release();
			}
		}
		/// <summary>
		/// Emits one vertex per point. LineStrip joins every point in order; Lines joins only
		/// consecutive pairs. Since offset is 0, vertices equal the points.
		/// </summary>
		private void MakeLine()
		{
			
			List<float> colorList = new List<float>();
			Model.Mesh.DrawMode = (Strip) ? BeginMode.LineStrip : BeginMode.Lines;
			List<float> vertixes = new List<float>();
			
			float offset = 0;
			
			foreach (var point in mPoints)
			{
				AddVertex(vertixes, point.Point.Add(new RHVector3(0, 0, offset)));
				// Per-vertex colors are built only in SPEED mode; in TYPE mode the single model
				// color set by UpdateColor applies.
				if (VisualMode == GCodeVisualMode.SPEED)
				{
					AddColor(colorList, GetSpeedColor(point.Speed));
				}
			}
			Model.Mesh.SetVertices(vertixes.ToArray());
			
			if (VisualMode == GCodeVisualMode.SPEED)
			{
				Model.Mesh.SetColors(colorList.ToArray());
			}
		}


		/// <summary>
		/// Produces two vertices per point, each halfWidth to either side of the path, so N points
		/// give 2N vertices (6N floats). Alternating sides lets a TriangleStrip draw them as a
		/// ribbon. It expects at least two points, because the first point reads points[1].
		/// </summary>
		private List<float> ComposePlaneVertices(List<ExtMove> points, float width)
		{
			float halfWidth = width / 2.0F;

			List<float> vertices = new List<float>();
			for (int i = 0; i < points.Count; i++)
			{
				if (i == 0)
				{
					RHVector3 p0 = points[i].Point;
					RHVector3 p1 = points[i + 1].Point;
					RHVector3 r0 = HyMath.GetRotatedVector(p0, p1, -90, halfWidth);
					RHVector3 r1 = HyMath.GetRotatedVector(p0, p1, 90, halfWidth);
					AddVertex(vertices, r0);
					AddVertex(vertices, r1);
				}
				else if (i == points.Count - 1)
				{
					RHVector3 p0 = points[i - 1].Point;
					RHVector3 p1 = points[i].Point;
					// Base and direction are swapped relative to the first point, and the angles
					// are swapped with them, so each pair keeps the same side order along the
					// strip.
					RHVector3 r0 = HyMath.GetRotatedVector(p1, p0, 90, halfWidth);
					RHVector3 r1 = HyMath.GetRotatedVector(p1, p0, -90, halfWidth);
					AddVertex(vertices, r0);
					AddVertex(vertices, r1);
				}
				else
				{
					RHVector3 p0 = points[i - 1].Point;
					RHVector3 p1 = points[i].Point;
					RHVector3 p2 = points[i + 1].Point;
					// Interior points take an offset from both neighbouring segments, so adjacent
					// ribbon pieces meet at the joint.
					RHVector3[] rlist = Hy3DUtil.CalcMiddlePerpendicular(p0, p1, p2, halfWidth);
					AddVertex(vertices, rlist[0]);
					AddVertex(vertices, rlist[1]);
				}
			}
			return vertices;
		}

		/// <summary>
		/// Regroups the flat floats by threes, e.g. 4 points give 24 floats and 8 vectors.
		/// </summary>
		private List<RHVector3> ComposePlaneVerticesAsVector(List<ExtMove> points, float width)
		{
			List<RHVector3> vertices = new List<RHVector3>();
			List<float> vl = ComposePlaneVertices(points, width);

			int id = 0;
			for (int i = 0; i < vl.Count / 3; i++)
			{
				id = i * 3;
				vertices.Add(new RHVector3(vl[id], vl[id + 1], vl[id + 2]));
			}
			return vertices;
		}

		/// <summary>
		/// Draws a flat ribbon 0.3 wide. In strip mode it uses one triangle strip with two colors
		/// per point, matching the two vertices per point.
		/// </summary>
		private void MakePlane()
		{
			List<float> vertexList = new List<float>();
			List<float> colorList = new List<float>();
			float lineWidth = 0.3F;

			if (Strip)
			{
				vertexList = ComposePlaneVertices(mPoints, lineWidth);
				for (int i = 0; i < mPoints.Count; i++)
				{
					if (VisualMode == GCodeVisualMode.SPEED)
					{
						var c = GetSpeedColor(mPoints[i].Speed);
						AddColor(colorList, c);
						AddColor(colorList, c);
					}
				}
				Model.Mesh.DrawMode = BeginMode.TriangleStrip;
			}
			else
			{
				float d = lineWidth / 2.0F;
				// Integer division drops a trailing unpaired point; five points give two quads.
				for (int i = 0; i < mPoints.Count / 2; i++)
				{
					int id = i * 2;
					int id_1 = id + 1;
					RHVector3 v0 = mPoints[id].Point;
					RHVector3 v1 = mPoints[id_1].Point;
					RHVector3 t00 = HyMath.GetRotatedVector(v0, v1, -90, d);
					RHVector3 t01 = HyMath.GetRotatedVector(v0, v1, 90, d);
					RHVector3 t10 = HyMath.GetRotatedVector(v1, v0, 90, d);
					RHVector3 t11 = HyMath.GetRotatedVector(v1, v0, -90, d);

					// Each pair becomes two triangles (t00, t01, t10) and (t10, t01, t11). The
					// colors below follow the same six-vertex order, c0 at the start and c1 at the
					// end.
					AddVertex(vertexList, t00);
					AddVertex(vertexList, t01);
					AddVertex(vertexList, t10);
					AddVertex(vertexList, t10);
					AddVertex(vertexList, t01);
					AddVertex(vertexList, t11);
					if (VisualMode == GCodeVisualMode.SPEED)
					{
						var c0 = GetSpeedColor(mPoints[id].Speed);
						var c1 = GetSpeedColor(mPoints[id_1].Speed);
						AddColor(colorList, c0);
						AddColor(colorList, c0);
						AddColor(colorList, c1);
						AddColor(colorList, c1);
						AddColor(colorList, c0);
						AddColor(colorList, c1);
					}
				}
				Model.Mesh.DrawMode = BeginMode.Triangles;
			}
			Model.Mesh.SetVertices(vertexList.ToArray());
			if (VisualMode == GCodeVisualMode.SPEED)
			{
				Model.Mesh.SetColors(colorList.ToArray());
			}
		}
		/// <summary>
		/// Extrudes the top quad a, b, c, d downward by height; a and b lie across the start, d and
		/// c across the end. It emits the bottom, two sides and top as eight triangles (72 floats),
		/// plus two per optional cap. The triangle order must match BuildBoxColor.
		/// </summary>
		private List<float> BuildBox(RHVector3 a, RHVector3 b, RHVector3 c, RHVector3 d, float height, bool beginCap = false, bool endCap = false)
		{
			List<float> vertices = new List<float>();
			RHVector3 s1 = new RHVector3(0, 0, -height);
			RHVector3 ta = a.Add(s1);
			RHVector3 tb = b.Add(s1);
			RHVector3 tc = c.Add(s1);
			RHVector3 td = d.Add(s1);


			if (beginCap)
			{
				AddTriangle(vertices, b, tb, ta);
				AddTriangle(vertices, b, ta, a);
			}

			AddTriangle(vertices, ta, tb, tc);
			AddTriangle(vertices, ta, tc, td);

			AddTriangle(vertices, tb, b, tc);
			AddTriangle(vertices, b, c, tc);
			AddTriangle(vertices, b, a, d);
			AddTriangle(vertices, b, d, c);
			AddTriangle(vertices, a, ta, td);
			AddTriangle(vertices, a, td, d);

			if (endCap)
			{
				AddTriangle(vertices, d, td, tc);
				AddTriangle(vertices, d, tc, c);
			}
			return vertices;
		}

		/// <summary>
		/// Mirrors BuildBox triangle for triangle, giving start-edge vertices c1 and end-edge
		/// vertices c2. Caps take one color each, so speed shades along the box.
		/// </summary>
		private List<float> BuildBoxColor(Hy3DColor c1, Hy3DColor c2, bool beginCap, bool endCap)
		{
			List<float> colorList = new List<float>();
			if (beginCap)
			{
				AddTriangleColor(colorList, c1, c1, c1);
				AddTriangleColor(colorList, c1, c1, c1);
			}
			AddTriangleColor(colorList, c1, c1, c2);
			AddTriangleColor(colorList, c1, c2, c2);

			AddTriangleColor(colorList, c1, c1, c2);
			AddTriangleColor(colorList, c1, c2, c2);
			AddTriangleColor(colorList, c1, c1, c2);
			AddTriangleColor(colorList, c1, c2, c2);
			AddTriangleColor(colorList, c1, c1, c2);
			AddTriangleColor(colorList, c1, c2, c2);

			if (endCap)
			{
				AddTriangleColor(colorList, c2, c2, c2);
				AddTriangleColor(colorList, c2, c2, c2);
			}
			return colorList;
		}


		/// <summary>
		/// Turns the path into boxes as tall as the layer. In strip mode, each pair of neighbouring
		/// ribbon cross-sections forms one box. With useCap, only the first and last box get end
		/// faces, so the joined boxes read as one closed tube.
		/// </summary>
		public void MakeSolidMesh(bool useCap = false)
		{
			List<RHVector3> vertices = new List<RHVector3>();
			List<float> vertexList = new List<float>();
			List<float> colorList = new List<float>();
			float lineWidth = 0.3F;

		
			int id = 0;
			if (Strip)
			{	
				vertices = ComposePlaneVerticesAsVector(mPoints, lineWidth);

				// N points give 2N ribbon vertices and N-1 boxes, e.g. 4 points give 8 vertices
				// and 3 boxes.
				int iter = (vertices.Count / 2) - 1;

				for (int i = 0; i < iter; i++)
				{
					id = i * 2;
					var ta = vertices[id];
					var tb = vertices[id + 1];
					// Index id+3 is used before id+2 so that d-c runs across the far end in the
					// same side order as a-b.
					var tc = vertices[id + 3];
					var td = vertices[id + 2];
					bool isBeginCap = useCap && (i == 0);
					bool isEndCap = useCap && (i == iter - 1);
					var boxVertices = BuildBox(ta, tb, tc, td, Height, isBeginCap, isEndCap);
					vertexList.AddRange(boxVertices);
					if (VisualMode == GCodeVisualMode.SPEED)
					{
						var c = GetSpeedColor(mPoints[i].Speed);
						var c2 = GetSpeedColor(mPoints[i + 1].Speed);
						boxVertices = BuildBoxColor(c, c2, isBeginCap, isEndCap);
						colorList.AddRange(boxVertices);

					}
				}
			}
			else
			{   
				// In pair mode, each pair becomes its own two-point ribbon and so exactly one box.
				// With useCap, that box is both first and last and gets both caps.
				for (int i = 0; i < mPoints.Count / 2; i++)
				{
					vertices.Clear();
					List<ExtMove> tempMove = new List<ExtMove>();
					id = i * 2;
					tempMove.Add(mPoints[id]);
					tempMove.Add(mPoints[id + 1]);
					vertices = ComposePlaneVerticesAsVector(tempMove, lineWidth);

					int iter = (vertices.Count / 2) - 1;
					for (int j = 0; j < iter; j++)
					{
						id = j * 2;
						var ta = vertices[id];
						var tb = vertices[id + 1];
						var tc = vertices[id + 3];
						var td = vertices[id + 2];
						bool isBeginCap = useCap && (j == 0);
						bool isEndCap = useCap && (j == iter - 1);
						var boxVertices = BuildBox(ta, tb, tc, td, Height, isBeginCap, isEndCap);
						vertexList.AddRange(boxVertices);
						if (VisualMode == GCodeVisualMode.SPEED)
						{
							var c = GetSpeedColor(tempMove[0].Speed);
							var c2 = GetSpeedColor(tempMove[1].Speed);
							boxVertices = BuildBoxColor(c, c2, isBeginCap, isEndCap);
							colorList.AddRange(boxVertices);
							
						}
					}
				}
			}

			var model = this.Model;
			model.Mesh.DrawMode = BeginMode.Triangles;
			model.Mesh.SetVertices(vertexList.ToArray());
			// Normals are derived from the vertices just set, so this must follow SetVertices.
			model.Mesh.MakeNormal();
			if (VisualMode == GCodeVisualMode.SPEED)
			{
				model.Mesh.SetColors(colorList.ToArray());
			}
		}

		/// <summary>
		/// In LINE plus TYPE mode, any per-vertex colors are cleared so the model color governs.
		/// ToneDown darkens red, green and blue by 0.2 each, e.g. 0.9 becomes 0.7, and leaves alpha
		/// alone.
		/// </summary>
		public void UpdateColor()
		{
			if (Model != null)
			{
				if (RenderMode == PathRenderMode.LINE && VisualMode == GCodeVisualMode.TYPE)
				{
					Model.Mesh.SetColors(null);
				}
				Hy3DColor color = GetTypeColor(Type);
				if (ToneDown)
				{
					color.R -= 0.2F;
					color.G -= 0.2F;
					color.B -= 0.2F;

				}
				Model.SetColor(color);
				this.mDirtyColor = false;
			}
		}
		/// <summary>
		/// The first call creates the model, unlit and two-sided. Later calls release its contents
		/// and rebuild into the same model. SPEED mode switches the color domain to FACE so
		/// per-vertex colors take effect; other modes use one MESH color. Solid mode always gets
		/// end caps.
		/// </summary>
		public void MakeMesh()
		{
			Hy3DModel model = null;

			if (mModel == null)
			{

				model = new Hy3DModel(Context, "gcode_model", uint.MaxValue);
				mModel = model;
				model.Mesh.ReceiveLight = false;

				model.Mesh.UseDrawingTwoSides = true;
				if (VisualMode == GCodeVisualMode.SPEED)
				{
					model.Mesh.ColorDomain = Hy3DMesh.COLOR_DOMAIN.FACE;
				}
			}
			else
			{
				ReleaseModel();
			}
			model = mModel;
			if (VisualMode == GCodeVisualMode.SPEED)
			{
				model.Mesh.ColorDomain = Hy3DMesh.COLOR_DOMAIN.FACE;
			}
			else
			{
				model.Mesh.ColorDomain = Hy3DMesh.COLOR_DOMAIN.MESH;
			}
			UpdateColor();
			if (RenderMode == PathRenderMode.LINE)
			{

				MakeLine();
			}
			else if (RenderMode == PathRenderMode.PLANE)
			{
				MakePlane();
			}
			else if (RenderMode == PathRenderMode.SOLID)
			{
				MakeSolidMesh(true);
			}
		}

		public void AddPoint(RHVector3 point, float e, float speed)
		{
			mPoints.Add(new ExtMove(point, e, speed));
		}

		/// <summary>
		/// Copies each move into a new ExtMove, so this segment does not share the other segment's
		/// list.
		/// </summary>
		public void Add(Hy3DGcodeSegment seg)
		{
			for(int i=0;i<seg.mPoints.Count ; i++)
			{
				ExtMove move = seg.mPoints[i];
				AddPoint(move.Point, move.E, move.Speed);
			}
		}

		/// <summary>
		/// Indexes at or past the end are ignored. A negative index reaches RemoveAt, which throws
		/// ArgumentOutOfRangeException; RemoveLast passes -1 when the list is empty.
		/// </summary>
		public void Remove(int index)
		{
			if (index < mPoints.Count)
			{
				mPoints.RemoveAt(index);
			}
		}
		public void RemoveLast()
		{
			Remove(mPoints.Count - 1);
		}

		public bool Visible
		{
			get { return mVisible; }
			set { mVisible = value; }
		}
		/// <summary>
		/// Rebuilds lazily before drawing. Points are drawn at size 3 with the depth test off so
		/// they show over the mesh, then the depth test is turned back on.
		/// </summary>
		public void DrawFast()
		{

			if (this.Visible)
			{
				if (Dirty)
				{
					MakeMesh();
					Dirty = false;
				}
				if (this.DirtyColor)
				{
					UpdateColor();
				}
				if (mModel != null)
				{
					mModel.Mesh.DrawFast();
				}
				if (mPointModel != null)
				{
					GL.PointSize(3);
					GL.Disable(EnableCap.DepthTest);
					mPointModel.Mesh.DrawFast();
					GL.Enable(EnableCap.DepthTest);

				}
			}

		}

		private void GenPassQueryId()
		{

			GL.GenQueries(1, out mQueryId);
		}

		/// <summary>
		/// Resetting to zero makes the next DrawOcclusionTest generate a fresh query.
		/// </summary>
		private void ReleasePassQuery()
		{
			if (this.mQueryId != 0)
			{
				GL.DeleteQueries(1, ref this.mQueryId);
				mQueryId = 0;
			}
		}
		public bool IsPassOcclusion
		{
			get { return mPass; }
		}
		/// <summary>
		/// Runs in two passes. With occluder true, only inner and outer walls are drawn. With it
		/// false, only the other types are drawn, and when occlusion testing is on, segments whose
		/// last query saw no samples are skipped.
		/// </summary>
		public void DrawFastOcclusion(bool occluder = false)
		{
			if (this.Visible)
			{
				if (!occluder && GCodeVisual.IsUsedOcculusionTest)
				{
					if (!QueryOcclusionResult()) return;
				}
				if (Dirty)
				{
					MakeMesh();
					Dirty = false;
				}
				if (this.DirtyColor)
				{
					UpdateColor();
				}
				if (mModel != null)
				{
					if (occluder == true && (Type == SegmentType.INNERWALL || Type == SegmentType.OUTERWALL))
					{
						mModel.Mesh.DrawFast();
					}
					else if (!occluder && (Type != SegmentType.INNERWALL && Type != SegmentType.OUTERWALL))
					{
						mModel.Mesh.DrawFast();
					}
				}

				if (mPointModel != null)
				{
					GL.PointSize(3);
					GL.Disable(EnableCap.DepthTest);
					mPointModel.Mesh.DrawFast();
					GL.Enable(EnableCap.DepthTest);

				}
			}

		}

		/// <summary>
		/// Only visible infill records a query, counting the samples of its mesh that pass the
		/// depth test. QueryOcclusionResult reads the count later.
		/// </summary>
		public void DrawOcclusionTest()
		{
			if (this.Visible)
			if (Type == SegmentType.INFILL)
			{
				if (Dirty)
				{
					MakeMesh();
					Dirty = false;
				}

				if (mModel != null)
				{
					if (mQueryId == 0)
					{
						GenPassQueryId();
					}

					GL.BeginQuery(QueryTarget.SamplesPassed, mQueryId);
					mModel.Mesh.DrawFast();
					GL.EndQuery(QueryTarget.SamplesPassed);
				}
			}

		}

		/// <summary>
		/// For visible infill that has a query, it reads the sample count and passes when the count
		/// is above zero. An infill segment without a query passes. Other or hidden segments return
		/// the last stored result unchanged.
		/// </summary>
		public bool QueryOcclusionResult()
		{
			if (this.Visible)
			if(Type == SegmentType.INFILL)
			{
				if (mQueryId != 0)
				{
					mPass = false;
					uint val = 0;
					// QueryResult waits until the GPU has the count available.
					GL.GetQueryObject(mQueryId, GetQueryObjectParam.QueryResult, out val);

					this.mPass = ((val > 0) ? true : false);
				}
				else
				{
					mPass = true;
				}
			}
			return mPass;
		}
		public void DrawInfo()
		{
			try
			{
				// Any exception while drawing the labels is discarded, so drawing carries on.
				if (mInfo != null)
				{
					mInfo.Draw(false);
				}
			}
			catch (Exception)
			{


			}
		}

		/// <summary>
		/// INITIAL and HOMELINE both map to HOMELINE. Values without a case, and TRAVEL or
		/// RETRACTION, which this map never yields, end up UNKNOWN.
		/// </summary>
		public static SegmentType GetSegmentType(GCodeType type)
		{
			SegmentType t = SegmentType.UNKNOWN;
			switch (type)
			{
				case GCodeType.SKIRT:
					t = SegmentType.SKIRT;
					break;
				case GCodeType.RAFT:
					t = SegmentType.RAFT;
					break;
				case GCodeType.WALL_INNER:
					t = SegmentType.INNERWALL;
					break;
				case GCodeType.WALL_OUTER:
					t = SegmentType.OUTERWALL;
					break;
				case GCodeType.INFILL:
					t = SegmentType.INFILL;
					break;
				case GCodeType.SUPPORT:
					t = SegmentType.SUPPORT;
					break;
				case GCodeType.INITIAL:
				case GCodeType.HOMELINE:
					t = SegmentType.HOMELINE;
					break;
			}
			return t;
		}

		/// <summary>
		/// Only unknown and skirt segments are checked. Their X and Y are rounded to two decimals
		/// and must lie within zero to the platform dimension; Z is not checked. For example, X of
		/// -0.004 rounds to 0 and passes, while -0.006 rounds to -0.01 and fails.
		/// </summary>
		public bool CheckPointSafe()
		{
			if (Type == SegmentType.UNKNOWN || Type == SegmentType.SKIRT)
			{
				int round = 2;
				Hy3DControl context = Context;
				RHVector3 pd = context.PlatformDimension;
				RHVector3 pz = new RHVector3(0, 0, 0);
				for (int i = 0; i < mPoints.Count; i++)
				{
					RHVector3 t1 = new RHVector3(mPoints[i].Point);
					t1.X = (float)(Math.Round((float)t1.X, round));
					t1.Y = (float)(Math.Round((float)t1.Y, round));
					if (pz.X > t1.X || pz.X + pd.X < t1.X || pz.Y > t1.Y || pz.Y + pd.Y < t1.Y)
					{
						
						return false;
					}
				}
			}
			return true;

		}

		/// <summary>
		/// A strip of N points has N-1 line pieces; an empty segment gives -1.
		/// </summary>
		public int GetTotalLine()
		{
			return mPoints.Count - 1;
		}
		/// <summary>
		/// Sets the mesh's index limit. A limit of 0 gives 0, 1 gives 4 and 3 gives 8, i.e. 4 plus
		/// 2 per extra line. It needs MakeMesh to have created the model first.
		/// </summary>
		public void DrawLineLimit(int limit)
		{
			uint total = 0;
			if(limit > 0)
			{
				total = 4;
				total += ((uint)(limit - 1) * 2);
			}
			mModel.Mesh.LimitIndex = (uint)total ;
		}

		public int GetTotalVertex()
		{
			// Returns 0 before the first MakeMesh.
			if(Model != null && Model.Mesh != null)
			{
				return Model.Mesh.GetTotalVertex();
			}
			return 0;
		}
	}
}
