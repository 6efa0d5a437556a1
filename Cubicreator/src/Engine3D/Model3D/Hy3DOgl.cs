using System.Collections.Generic;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace Cubicreator.Engine3D.Model3D
{
	public class Hy3DOgl : Hy3DMesh
	{
		#region definition of VBO

		/// <summary>
		/// Slot indices into mVboBuffer; one GL buffer name is generated per slot, so VBO_MAX is
		/// the number of buffers each mesh owns.
		/// </summary>
		public const int VBO_VERTEX   = 0;
		public const int VBO_NORMAL   = 1;
		public const int VBO_COLOR	  = 2;
		public const int VBO_IDCOLOR  = 3;
		public const int VBO_TEXCOORD = 4;
		public const int VBO_INDEX    = 5;
		public const int VBO_MAX	  = VBO_INDEX + 1;

		/// <summary>
		/// Dirty bits, one per buffer slot, so only changed arrays are uploaded again. Each is a
		/// distinct power of two, so several can be held at once in one byte.
		/// </summary>
		private const byte VBO_FLAG_VERTEX   = 1;
		private const byte VBO_FLAG_NORMAL   = 2;
		private const byte VBO_FLAG_COLOR    = 4;
		private const byte VBO_FLAG_TEXCOORD = 8;
		private const byte VBO_FLAG_INDEX    = 16;
		private const byte VBO_FLAG_IDCOLOR  = 32;

		private byte     mDirtyVboFlag = 0;
		private int[]	mVboBuffer = null;
		private Hy3DOglAux.DRAW_METHOD mDrawMethod = Hy3DOglAux.DRAW_METHOD.VBO;

		/// <summary>
		/// Buffer names shared by every mesh, waiting to be deleted. ClearVbo only queues names
		/// here. They are deleted on the next DrawVbo of any mesh, which runs while a GL context is
		/// in use.
		/// </summary>
		private static List<int> mVboRemoveList = new List<int>();
		/// <summary>
		/// Running total of buffer names held by all meshes: raised by VBO_MAX when a mesh
		/// generates its buffers and lowered by VBO_MAX when it queues them.
		/// </summary>
		private static int mVboCount = 0;

		#endregion
		
		#region constructor

		public Hy3DOgl() : base()
		{
			// The draw path is chosen once per mesh. Every later branch (Release, MakeNormal,
			// _Draw) depends on it.
			DrawMethod = Hy3DOglAux.DetectDrawingMethod();
		}

		public override void Release()
		{
			// Only the VBO path owns GL buffers, so the other paths have nothing to queue.
			if(DrawMethod == Hy3DOglAux.DRAW_METHOD.VBO)
				ClearVbo();
			base.Release();
		}
		#endregion

		#region accessor =========================================================================
		public Hy3DOglAux.DRAW_METHOD DrawMethod
		{
			get { return mDrawMethod; }
			set { mDrawMethod = value; }
		}
		#endregion

		#region private operation ================================================================
		/**************************************************************************/
		/*!
			@brief
				Set vbo flag bit
				
			@par
				Set dirty flag bit of VBO

			@param flag
				Flag bit to update. It should be one of VBO_FLAG_VERTEX, VBO_FLAG_NORMAL, 
				VBO_FLAG_COLOR, VBO_FLAG_IDCOLOR, VBO_FLAG_TEXCOORD and VBO_FLAG_INDEX.
			
			@return
				N/A
		*/
		/**************************************************************************/
		private void SetVboFlag(byte flag)
		{
			// Marks the slot for upload. The bit is cleared only after UpdateVbo has sent that
			// array.
			mDirtyVboFlag |= flag;
		}

		/**************************************************************************/
		/*!
			@brief
				Clear vbo flag bit
				
			@par
				Clear dirty flag bit of VBO

			@param flag
				Flag bit to update. It should be one of VBO_FLAG_VERTEX, VBO_FLAG_NORMAL, 
				VBO_FLAG_COLOR, VBO_FLAG_IDCOLOR, VBO_FLAG_TEXCOORD and VBO_FLAG_INDEX.
			
			@return
				N/A
		*/
		/**************************************************************************/
		private void ClearVboFlag(byte flag)
		{
			mDirtyVboFlag &= (byte)~flag;
		}

		/**************************************************************************/
		/*!
			@brief
				Is setted vbo flag?
				
			@par
				Check dirty flag of VBO

			@param flag
				Flag bit to check. It should be one of VBO_FLAG_VERTEX, VBO_FLAG_NORMAL, 
				VBO_FLAG_COLOR, VBO_FLAG_IDCOLOR, VBO_FLAG_TEXCOORD and VBO_FLAG_INDEX.
			
			@return
				true if setted flag\n
				false if not setted flag	
		*/
		/**************************************************************************/
		private bool IsSetVboFlag(byte flag)
		{
			// Any overlap with the given bits counts as set, so passing several bits asks whether
			// any of them is dirty.
			byte result = (byte)(mDirtyVboFlag & flag);
			if(result == 0) 
				return false;

			return true;
		}

		/**************************************************************************/
		/*!
			@brief
				Release VBO
				
			@par
				Clear VBO inserted to remove list.

			@return
				N/A
		*/
		/**************************************************************************/
		private static void ReleaseVbo()
		{
			// Deleting one name at a time keeps a ref local for the call. The list is emptied
			// afterwards, so each name is deleted only once.
			if(mVboRemoveList.Count > 0)
			{
				for(int i = 0; i < mVboRemoveList.Count; i++)
				{
					int buffer = mVboRemoveList[i];
					GL.DeleteBuffers(1, ref buffer);
				}
				mVboRemoveList.Clear();
			}
		}

		/**************************************************************************/
		/*!
			@brief
				Clear VBO
				
			@par
				Clear VBO to remove list.

			@return
				N/A
		*/
		/**************************************************************************/
		public void ClearVbo()
		{
			// Does nothing when no buffers were generated, so calling it twice does not lower
			// mVboCount twice.
			if(mVboBuffer != null)
			{
				for(int i = 0; i < mVboBuffer.Length; i++) 
				{
					mVboRemoveList.Add(mVboBuffer[i]);
				}
				// Setting this to null makes the next DrawVbo generate fresh buffers and upload
				// every array whose dirty bit is set.
				mVboBuffer = null;
				mVboCount -= VBO_MAX;
			}
		}

		/**************************************************************************/
		/*!
			@brief
				Update display lists
				
			@par
				Clear dirty flag bits of objects to draw.

			@return
				N/A
		*/
		/**************************************************************************/
		public void UpdateDrawLists()
		{
			// Turns mesh change flags into VBO dirty bits. After this the mesh flag is cleared,
			// and the VBO bit stays set until UpdateVbo uploads that array.
			if(IsSetFlag(Hy3DMesh.FLAG_VERTEX)) 
			{
				ClearFlag(Hy3DMesh.FLAG_VERTEX);

				SetVboFlag(VBO_FLAG_VERTEX);
			}
			
			if(IsSetFlag(Hy3DMesh.FLAG_NORMAL)) 
			{
				ClearFlag(Hy3DMesh.FLAG_NORMAL);

				SetVboFlag(VBO_FLAG_NORMAL);
			}
			
			if(IsSetFlag(Hy3DMesh.FLAG_COLOR)) 
			{
				ClearFlag(Hy3DMesh.FLAG_COLOR);

				SetVboFlag(VBO_FLAG_COLOR);
			}

			if(IsSetFlag(Hy3DMesh.FLAG_IDCOLOR))
			{
				ClearFlag(Hy3DMesh.FLAG_IDCOLOR);

				SetVboFlag(VBO_FLAG_IDCOLOR);
			}

			if(IsSetFlag(Hy3DMesh.FLAG_TEXCOORD)) 
			{
	  			ClearFlag(Hy3DMesh.FLAG_TEXCOORD);

				SetVboFlag(VBO_FLAG_TEXCOORD);
			}
			
			if(IsSetFlag(Hy3DMesh.FLAG_INDEX)) 
			{	
				// With no indices the mesh flag is left set, so the index buffer is marked dirty
				// only once indices exist.
				if(mIndices != null && mIndices.Length > 0)
				{	
					ClearFlag(Hy3DMesh.FLAG_INDEX);
					
					SetVboFlag(VBO_FLAG_INDEX);
				}
			}
		}
		
		/**************************************************************************/
		/*!
			@brief
				Setup material
				
			@par
				Set the material of HyOgl to Opengl functions 

			@return
				N/A
		*/
		/**************************************************************************/
		public override void SetupMaterial()
		{
			// Two-sided lighting and ColorMaterial stay on after this. _Draw turns both off again
			// at its end.
			GL.LightModel(LightModelParameter.LightModelTwoSide, 1);
			GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Ambient, mMatAmbient);
			GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Diffuse, mMatDiffuse);
			GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Specular, mMatSpecular);
			GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Emission, mMatEmission);
			GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Shininess, mMatShininess);
			// Mesa holds these material values back until a query or draw, so they would land over
			// the colour the enable copies in; reading the current colour applies them first.
			GL.GetFloat(GetPName.CurrentColor, new float[4]);
			GL.Enable(EnableCap.ColorMaterial);
		}
		
		/**************************************************************************/
		/*!
			@brief
				Calculate normals of vertices
				
			@par
				Make normals of vertices. Normals are produced by normals of face 
				connected to vertex.

			@return
				N/A
		*/
		/**************************************************************************/
		public override void MakeNormal()
		{
			if(mVertices == null || mVertices.Length == 0) 
				return;

			// Hard (flat) normals give every vertex of a face that face's normal, so shared
			// vertices must be split apart.
			if(NormalType == NORMAL_TYPE.EDGE)
			{
				#region note for VBO
/* 
VBO requires the sequence of vertices, normals..., array. (not for glBegin, glEnd)
1. Break indices by number of vertex.
2. Calculate face normal and save it in mFaceNormal. (actually, it need number of vertices x 3)
3. Re-sequence vertices, and normals.
 ex2) 4 vertices,  reference index[6] 
   vertices[4] = 0.0f.,   0.5f,  0.0f,     // v1
				(-0.1f, -0.5f, -0.5f),	// v2
				( 0.5f, -0.5f,  0.0f),	// v3
				( 0.5f,  0.0f, -0.2f));	// v4
   index[6] =	0, 1, 2,   0, 1, 3
				= first triangle(0, 1, 2), second triangle(0, 1, 3)
				= 6 normals ... total n_vertices(index).length is 3, therefore number of normals is 9, 
							    other 3 normals is duplicated for 9
   - So 'VBO'-based vertices and normals as below,

	vertices[9] = 0.0f.,   0.5f,  0.0f,     // v1
				(-0.1f, -0.5f, -0.5f),	// v2
				( 0.5f, -0.5f,  0.0f),	// v3
			    0.0f.,   0.5f, 0.0f,     // v1
				(-0.1f, -0.5f, -0.5f),	// v2
				 (0.5f,  0.0f, -0.2f),	// v4
	
	normals for vertices, calculated normals size is 3
   normals[9] = (nx, ny, nz)_1,  (nx, ny, nz)_1,  (nx, ny, nz)_1, // first vertices[9]
				(nx, ny, nz)_2,  (nx, ny, nz)_2,  (nx, ny, nz)_2, // second vertices[9]
				(nx, ny, nz)_3,  (nx, ny, nz)_3,  (nx, ny, nz)_3  // third vertices[9]
   
   ex2-1) caculate normals as below
   normals[12] = 
		for(int i = 0; i < mIndicies.Length; i++)
		{
			int faceIndex = 3 * (int)(i/3);
			normals[i*3]     = mNormals[faceIndex];
			normals[i*3+1]   = mNormals[faceIndex+1];
			normals[i*3+2]   = mNormals[faceIndex+2];
		}
   =>	(nx, ny, nz)_1,  (nx, ny, nz)_1,  (nx, ny, nz)_1, // first vertices[9]
		(nx, ny, nz)_1,  (nx, ny, nz)_1,  (nx, ny, nz)_1, // second vertices[9]

4. Update VBO
*/
				#endregion
				
				if(mDrawMethod == Hy3DOglAux.DRAW_METHOD.VBO)
				{					
					// The VBO path needs one normal per drawn vertex. The indexed case therefore
					// unrolls the vertices.
					float[] vertices = null;
					float[] normals = null;
					if(mIndices != null && mIndices.Length > 0) // IMPORTANT
					{	
						// One vertex is unrolled per index. For example, 6 indices (2 triangles)
						// give 18 floats of positions and 18 of normals.
						int num = mIndices.Length * 3;
						vertices = new float[num];
						normals = new float[num];

						MakeFaceNormals();

						for(uint i = 0; i < mIndices.Length; i++)
						{
							uint vIndex = mIndices[i];	
							int dstIndex = (int)i * 3;
							uint srcIndex = vIndex * 3;
							vertices[dstIndex]   = mVertices[srcIndex + 0];
							vertices[dstIndex+1] = mVertices[srcIndex + 1];
							vertices[dstIndex+2] = mVertices[srcIndex + 2];

							// Rounds down to the start of this index's triangle. For example, i =
							// 4 gives 3, which is the second face normal.
							int faceIndex = ((int)i / 3) * 3;
							normals[dstIndex]	    = mFaceNormals[faceIndex+0];
							normals[dstIndex+1]     = mFaceNormals[faceIndex+1];
							normals[dstIndex+2]     = mFaceNormals[faceIndex+2];
						}

						// After this call the vertex array is unrolled, and ClearIndices below
						// makes it draw with DrawArrays.
						SetVertices(vertices);
					}
					else
					{
						MakeFaceNormals();

						normals = new float[mVertices.Length];
						if (DrawMode == BeginMode.Triangles) // face normal
						{
							// For a non-indexed triangle list, each 9 floats is one triangle. All
							// three of its vertices get face normal i. Any trailing floats short
							// of a whole triangle keep a zero normal.
							for (int i = 0; i < mVertices.Length / (3 * 3); i++)
							{
								int index1 = i * 3;
								int index2 = i *(3 * 3);
								normals[index2 + 0] = mFaceNormals[index1 + 0];
								normals[index2 + 1] = mFaceNormals[index1 + 1];
								normals[index2 + 2] = mFaceNormals[index1 + 2];

								normals[index2 + 3] = mFaceNormals[index1 + 0];
								normals[index2 + 4] = mFaceNormals[index1 + 1];
								normals[index2 + 5] = mFaceNormals[index1 + 2];

								normals[index2 + 6] = mFaceNormals[index1 + 0];
								normals[index2 + 7] = mFaceNormals[index1 + 1];
								normals[index2 + 8] = mFaceNormals[index1 + 2];
							}
						}
						else if (DrawMode == BeginMode.TriangleStrip)
						{
							// For a strip, the first three vertices take the first face's normal.
							// Each later vertex k takes face normal k - 2, the face that vertex
							// completes.
							int numVertices = mVertices.Length - (3 * 3);
							for (int i = 0; i < 3; i++)
							{
								normals[i * 3 + 0] = mFaceNormals[0];
								normals[i * 3 + 1] = mFaceNormals[1];
								normals[i * 3 + 2] = mFaceNormals[2];
							}

							for (int i = 0; i < numVertices / 3; i++)
							{
								int index1 = (i + 1) * 3;
								int index2 = 3 * 3 + i * 3;
								normals[index2 + 0] = mFaceNormals[index1 + 0];
								normals[index2 + 1] = mFaceNormals[index1 + 1];
								normals[index2 + 2] = mFaceNormals[index1 + 2];
							}
						}
					}
					// The indices were either unrolled above or never existed, so the VBO path now
					// draws arrays only.
					ClearIndices();
					SetNormals(normals);
				}
				else {
					// The non-VBO paths take one normal per face. DrawClassic reads it at
					// faceIndex for HARD normals.
					MakeFaceNormals();
					SetNormals(mFaceNormals);
				}
			}
			else
				MakeVertexNormals();			
		}
		#endregion

		#region public operation ================================================================
		/**************************************************************************/
		/*!
			@brief
				Update VBO
				
			@par
				Update VBO after changing elements
			
			@return
				N/A
		*/
		/**************************************************************************/
		private void UpdateVbo() 
		{
			// Update vertices
			if(mVertices != null && mVertices.Length > 0 && IsSetVboFlag(VBO_FLAG_VERTEX)) 
			{
				int size = mVertices.Length;

				GL.BindBuffer(BufferTarget.ArrayBuffer, mVboBuffer[VBO_VERTEX]);
				// The buffer size is in bytes: the float count times 4.
				GL.BufferData<float>(BufferTarget.ArrayBuffer, 
									(System.IntPtr)(size * sizeof(float)), 
									mVertices,
                                    BufferUsageHint.StaticDraw);

				ClearVboFlag(VBO_FLAG_VERTEX);
			}

			// Update normals
            if (mNormals != null && mNormals.Length > 0 && IsSetVboFlag(VBO_FLAG_NORMAL))
			{
				int size = mNormals.Length;

				GL.BindBuffer(BufferTarget.ArrayBuffer, mVboBuffer[VBO_NORMAL]);
				GL.BufferData<float>(BufferTarget.ArrayBuffer,
									(System.IntPtr)(size * sizeof(float)), 
									mNormals,
                                    BufferUsageHint.StaticDraw);

				ClearVboFlag(VBO_FLAG_NORMAL);
			}
				
			// Update colors
			if(mColors != null && mColors.Length > 0 && IsSetVboFlag(VBO_FLAG_COLOR)) 
			{
				// The byte size is taken from mColors only when mColor is set. Otherwise a zero
				// size is uploaded.
				int size = 0;
				if(mColor != null)
					size = mColors.Length;

				GL.BindBuffer(BufferTarget.ArrayBuffer, mVboBuffer[VBO_COLOR]);
				GL.BufferData<float>(BufferTarget.ArrayBuffer, 
									(System.IntPtr)(size * sizeof(float)), 
									mColors,
                                    BufferUsageHint.StaticDraw);

				ClearVboFlag(VBO_FLAG_COLOR);
			}

			// Update Id colors
			if(mIdColors != null && mIdColors.Length > 0  && IsSetVboFlag(VBO_FLAG_IDCOLOR)) 
			{
				int size = mIdColors.Length;

				GL.BindBuffer(BufferTarget.ArrayBuffer, mVboBuffer[VBO_IDCOLOR]);
				GL.BufferData<float>(BufferTarget.ArrayBuffer, 
									(System.IntPtr)(size * sizeof(float)), 
									mIdColors,
                                    BufferUsageHint.StaticDraw);

				ClearVboFlag(VBO_FLAG_IDCOLOR);
			}

			// Update texCoords
			if(mTexCoords != null && mTexCoords.Length > 0  && IsSetVboFlag(VBO_FLAG_TEXCOORD)) 
			{
				int size = mTexCoords.Length;

				GL.BindBuffer(BufferTarget.ArrayBuffer, mVboBuffer[VBO_TEXCOORD]);
				GL.BufferData<float>(BufferTarget.ArrayBuffer, 
									(System.IntPtr)(size * sizeof(float)),
									mTexCoords,
                                    BufferUsageHint.StaticDraw);

				ClearVboFlag(VBO_FLAG_TEXCOORD);
			}

			// Update indices
			if(mIndices != null && mIndices.Length > 0  && IsSetVboFlag(VBO_FLAG_INDEX)) 
			{
				int size = mIndices.Length;

				GL.BindBuffer(BufferTarget.ElementArrayBuffer, mVboBuffer[VBO_INDEX]);
                // Indices are uploaded as 32-bit unsigned ints to match
                // DrawElementsType.UnsignedInt in DrawVbo.
                GL.BufferData<uint>(BufferTarget.ElementArrayBuffer,
									(System.IntPtr)(size * sizeof(uint)), 
									mIndices,
                                    BufferUsageHint.StaticDraw);

				ClearVboFlag(VBO_FLAG_INDEX);
			}
		}
		
		/**************************************************************************/
		/*!
			@brief
				Assign VBO buffer
				
			@par
				Assign VBO buffer

			@return
				N/A
		*/
		/**************************************************************************/
		private void AssignVboBuffer() 
		{
			if(mVboBuffer == null) 
			{
				mVboBuffer = new int[VBO_MAX];
				// The names must exist before UpdateVbo binds them. The upload that follows sends
				// only the slots whose dirty bits are set.
				GL.GenBuffers(mVboBuffer.Length, mVboBuffer);

				UpdateVbo();

				mVboCount += VBO_MAX;
			}
		}
		
		/**************************************************************************/
		/*!
			@brief
				Draw object with VBO
				
			@par
				Draw object by VBO method.

			@return
				N/A
		*/
		/**************************************************************************/
		private void DrawVbo(bool pickingMode) 
		{	
			if(mVertices == null ||
			   (mVertices != null && mVertices.Length == 0))
				return;

			// Queued deletions from any mesh are carried out here, before this mesh binds its own
			// buffers.
			ReleaseVbo();

			if(mVboBuffer == null) 
				AssignVboBuffer();
			else 
				UpdateVbo();

			// Draw from buffer
			GL.BindBuffer(BufferTarget.ArrayBuffer, mVboBuffer[VBO_VERTEX]);
			// While a buffer is bound, the last argument is a byte offset into it, not a client
			// pointer.
			GL.VertexPointer(3, VertexPointerType.Float, 0, 0);
			GL.EnableClientState(ArrayCap.VertexArray);

			if(mNormals != null && mNormals.Length > 0) 
			{
				GL.BindBuffer(BufferTarget.ArrayBuffer, mVboBuffer[VBO_NORMAL]);
				GL.NormalPointer(NormalPointerType.Float, 0, 0);
				GL.EnableClientState(ArrayCap.NormalArray);
			}
			
			// In picking mode the per-face ID colours replace the display colours, so a hit can be
			// mapped back to a face.
			if(pickingMode && UseFacePicking)
			{
				if(mIdColors != null && mIdColors.Length > 0)
				{
					GL.BindBuffer(BufferTarget.ArrayBuffer, mVboBuffer[VBO_IDCOLOR]);
					GL.ColorPointer(4, ColorPointerType.Float, 0, 0);
					GL.EnableClientState(ArrayCap.ColorArray);
				}
			}
			else if(!pickingMode && ColorDomain == COLOR_DOMAIN.FACE && 
			   mColors != null && mColors.Length > 0) 
			{
				GL.BindBuffer(BufferTarget.ArrayBuffer, mVboBuffer[VBO_COLOR]);
				GL.ColorPointer(4, ColorPointerType.Float, 0, 0);
				GL.EnableClientState(ArrayCap.ColorArray);
			}

			if(mTexCoords != null && mTexCoords.Length > 0 && UseTexture) 
			{
				GL.BindBuffer(BufferTarget.ArrayBuffer, mVboBuffer[VBO_TEXCOORD]);
				GL.TexCoordPointer(2, TexCoordPointerType.Float, 0, 0);
				GL.EnableClientState(ArrayCap.TextureCoordArray);
			}

			if (mIndices != null && mIndices.Length > 0)
			{
				GL.BindBuffer(BufferTarget.ElementArrayBuffer, mVboBuffer[VBO_INDEX]);
				// A LimitIndex between 1 and the element count draws only a prefix. Zero or any
				// value past the end draws everything.
				if (LimitIndex > 0 && LimitIndex < mIndices.Length)
				{
					GL.DrawElements(DrawMode, (int)LimitIndex, DrawElementsType.UnsignedInt, 0);
				}
				else
				{
					GL.DrawElements(DrawMode, mIndices.Length, DrawElementsType.UnsignedInt, 0);
				}
			}
			else
			{
				// The vertex count is floats / 3. For example, 18 floats give 6 vertices.
				if (LimitIndex > 0 && LimitIndex < mVertices.Length / 3)
				{
					GL.DrawArrays(DrawMode, 0, (int)LimitIndex);
				}
				else
				{
					GL.DrawArrays(DrawMode, 0, mVertices.Length / 3);
				}	
			}
			
			// Unbinding makes later pointer calls, such as those in DrawList, be read as client
			// memory again rather than as buffer offsets.
			GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
			GL.BindBuffer(BufferTarget.ElementArrayBuffer, 0);

			// clean up client states
			GL.DisableClientState(ArrayCap.ColorArray);
            GL.DisableClientState(ArrayCap.VertexArray);
			GL.DisableClientState(ArrayCap.NormalArray);
			GL.DisableClientState(ArrayCap.TextureCoordArray);
		}

		/**************************************************************************/
		/*!
			@brief
				Draw object with Display list
				
			@par
				Draw object by Display list method.

			@return
				N/A
		*/
		/**************************************************************************/
		private void DrawList(bool pickingMode) 
		{
			// This path passes client arrays straight to GL on every call, so nothing is cached
			// between draws.
			if(mVertices.Length == 0) 
				return;

			GL.VertexPointer(3, VertexPointerType.Float, 0, mVertices);
			GL.EnableClientState(ArrayCap.VertexArray);

			if(mNormals != null && mNormals.Length > 0) 
			{
				GL.NormalPointer(NormalPointerType.Float, 0, mNormals);
				GL.EnableClientState(ArrayCap.NormalArray);
			}
			
			if(pickingMode && UseFacePicking)
			{
				if(mIdColors != null && mIdColors.Length > 0)
				{
					GL.ColorPointer(4, ColorPointerType.Float, 0, mIdColors);
					GL.EnableClientState(ArrayCap.ColorArray);
				}
			}
			else if(!pickingMode && ColorDomain == COLOR_DOMAIN.FACE && mColors != null && mColors.Length > 0) 
			{
				GL.ColorPointer(4, ColorPointerType.Float, 0, mColors);
				GL.EnableClientState(ArrayCap.ColorArray);
			}

			if(mTexCoords != null && mTexCoords.Length > 0) 
			{
				GL.TexCoordPointer(2, TexCoordPointerType.Float, 0, mTexCoords);
				GL.EnableClientState(ArrayCap.TextureCoordArray);
			}
			
			if (mIndices.Length > 0)
			{
				if (LimitIndex > 0 && LimitIndex < mIndices.Length)
				{
					GL.DrawElements(DrawMode, (int)LimitIndex, DrawElementsType.UnsignedInt, mIndices);
				}
				else
				{
					GL.DrawElements(DrawMode, mIndices.Length, DrawElementsType.UnsignedInt, mIndices);
				}
			}
            else
            {
                if (LimitIndex > 0 && LimitIndex < mVertices.Length / 3)
                {
                    GL.DrawArrays(DrawMode, 0, (int)LimitIndex);
                }
                else
                {
                    GL.DrawArrays(DrawMode, 0, mVertices.Length / 3);
                }
            }

			// ColorMaterial is switched off here as well as in _Draw.
			GL.Disable(EnableCap.ColorMaterial);
			GL.DisableClientState(ArrayCap.TextureCoordArray);
			GL.DisableClientState(ArrayCap.ColorArray);
            GL.DisableClientState(ArrayCap.NormalArray);
			GL.DisableClientState(ArrayCap.VertexArray);
		}

		/**************************************************************************/
		/*!
			@brief
				Draw object with Classic introduced in OpenGL1.1 
				
			@par
				Draw object by classic method.

			@return
				N/A
		*/
		/**************************************************************************/
		private void DrawClassic(bool pickingMode) 
		{
			if(mVertices == null || 
				(mVertices != null && mVertices.Length == 0)) 
				return;
			
			GL.Begin(DrawMode);
			// Counts triangles: indices / 3 when indexed, otherwise floats / 9.
			int faceCount = mIndices.Length > 0 ? mIndices.Length / 3 : mVertices.Length / (3 * 3);

			for(int i = 0; i < faceCount; i++) 
			{
				int faceIndex = i * 3;
				// HARD normals are stored one per face, so one normal is set for all three
				// vertices.
				if(NormalType == NORMAL_TYPE.EDGE)
				{
					Vector3 normal = new Vector3( mNormals[faceIndex], 
											      mNormals[faceIndex+1],
												  mNormals[faceIndex+2]);
					GL.Normal3(normal.X, normal.Y, normal.Z);
				}

				for(int faceVertex = 0; faceVertex < 3; faceVertex++) 
				{
					#region vbo comment
					/*
					With VBO programming, you are sending series of value to GPU and 
					it just uses and fills value you sent, so there is no ordering for vertex type.
					
					VBO best performance is following order (Interleaved array, Specialized routines)
					colors3f, normals3f, vertices3f (Or vertices3f, Colors3f, normals3f...)
					Also Scene graph structure (Opengl 1.1) can be slower than this order
					http://www.gamedev.net/community/forums/topic.asp?topic_id=216794
					
					Models will be typically constructed with colors3f, normals3f, vertices3f 
					(each coordinate is 3d) and the vbo code will typically render in that order. 				
					*/
					#endregion

					#region local variables
					uint colorIndex;
					uint normalIndex, positionIndex;
					uint texCoordIndex;
					uint vertexIndex;
		
					// Get indices
					vertexIndex = mIndices.Length > 0 ? mIndices[faceIndex + faceVertex] : (uint)(faceIndex + faceVertex);
					colorIndex  = vertexIndex;
					normalIndex = positionIndex = vertexIndex;
					texCoordIndex  = vertexIndex;

					uint index;
					uint index1;
					uint index2;
					uint index3;
					#endregion
					
					if(pickingMode && UseFacePicking)
					{
						index  = colorIndex * 4;
						index1 = colorIndex * 4 + 1;
						index2 = colorIndex * 4 + 2;
						index3 = colorIndex * 4 + 3;
						if(mIdColors != null && mIdColors.Length > 0) 
						{
							GL.Color4(mIdColors[index+0], mIdColors[index1], 
									  mIdColors[index2], mIdColors[index3]);
						}
					}
					else if(!pickingMode && ColorDomain == COLOR_DOMAIN.FACE && 
					   mColors != null && mColors.Length > 0) 
					{
						index  = colorIndex * 4;
						index1 = colorIndex * 4 + 1;
						index2 = colorIndex * 4 + 2;
						index3 = colorIndex * 4 + 3;
						GL.Color4(mColors[index+0], mColors[index1], 
								  mColors[index2], mColors[index3]);
					}
					
					// SMOOTH normals are stored one per vertex and are indexed like the positions.
					if (NormalType == NORMAL_TYPE.SMOOTH && mNormals != null && mNormals.Length > 0) 
					{
						index1 = normalIndex * 3;
						index2 = normalIndex * 3 + 1;
						index3 = normalIndex * 3 + 2;
						GL.Normal3(mNormals[index1], mNormals[index2], mNormals[index3]);
 					}

					if(mTexCoords != null && mTexCoords.Length > 0) 
					{
						// Texture coordinates have two floats per vertex.
						uint vertexStart = texCoordIndex * 2;
						GL.TexCoord2(mTexCoords[vertexStart], mTexCoords[vertexStart+1]);
					}

					index1 = positionIndex * 3;
					index2 = positionIndex * 3 + 1;
					index3 = positionIndex * 3 + 2;
					Vector3 coordinate = new Vector3( mVertices[index1], 
												      mVertices[index2],
													  mVertices[index3]);

					GL.Vertex3(coordinate.X, coordinate.Y, coordinate.Z);
				}
			}
			GL.End();
		}
		
		/**************************************************************************/
		/*!
			@brief
				Draw object 
				
			@par
				Draw object by Opengl

			@return
				N/A
		*/
		/**************************************************************************/
		public void _Draw(bool pickingMode = false)
		{
			// Check validity
			if(mVertices == null || mVertices.Length == 0) 
				return;

			// The face ID colours are rebuilt only when marked dirty, before any draw path reads
			// them.
			if(UseFacePicking && DirtyFaceId) 
			{
				AssignFaceColorId();

				DirtyFaceId = false;
			}

			Hy3DColor color = mColor;
				// Whole-object picking draws the single ID colour. Face picking leaves colour to
				// the per-vertex ID array.
				if(pickingMode && !UseFacePicking)
					color = mIdColor;		

				GL.Color4(color.R, color.G, color.B, color.A);
			// if transparent color, use blend
			bool isBlend = false;
            // The current blend state is read, so blending is turned off only if it was on and is
            // not needed.
            GL.GetBoolean(GetPName.Blend, out isBlend);
			if(mColor.A < 1.0f ||
			   UseBlending ||
			   UseAntialiasing) 
			{
				Hy3DOglAux.ApplyBlending();
				GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);

				if(UseAntialiasing) 
					Hy3DOglAux.ApplyLineAntialiasing();
			} 
			else if(isBlend == true)
				GL.Disable(EnableCap.Blend);

			if(!UseAntialiasing)
				Hy3DOglAux.DisableAntialiasing();

			if(UseMaterial) 
				SetupMaterial();
			else
				GL.Disable(EnableCap.ColorMaterial);
				
			// NoHiding needs the depth test enabled so that the depth range set below takes
			// effect.
			if(UseDepthTest || UseNoHiding)
			{
				GL.Enable(EnableCap.DepthTest);
				GL.DepthFunc(DepthFunction);
			}
			else
				GL.Disable(EnableCap.DepthTest);

			if(UseNoHiding)
			{
                // Mapping every depth to 0 puts this object in front of everything drawn with the
                // normal range. Alpha test drops pixels that are nearly transparent.
                GL.DepthRange(0.0, 0.0);
				GL.Enable(EnableCap.Blend);
				GL.Enable(EnableCap.AlphaTest);
				GL.AlphaFunc(AlphaFunction.Greater, 0.1f);
			}

			bool bLight = false;
            GL.GetBoolean(GetPName.Lighting, out bLight);
			// Lighting is always off while picking, so the ID colours reach the buffer unchanged.
			if(ReceiveLight && !pickingMode && !bLight)
				GL.Enable(EnableCap.Lighting);
			else if((!ReceiveLight && bLight != false) || pickingMode)
				GL.Disable(EnableCap.Lighting);

			/*
				Clockwise define vertex order, and it is used to define hidden vertices
			 */ 
			if(Flip)
				GL.CullFace(CullFaceMode.Front);
			else 
				GL.CullFace(CullFaceMode.Back);
			
			// Two-sided drawing ignores the cull face chosen above.
			if(UseDrawingTwoSides)
				GL.Disable(EnableCap.CullFace);
			else
				GL.Enable(EnableCap.CullFace);

			// Normalize keeps lighting correct under scaled transforms. It is turned off again at
			// the end.
			GL.Enable(EnableCap.Normalize);
			// Set render method
			if(DrawMode == BeginMode.Lines ||
			   DrawMode == BeginMode.LineLoop ||
			   DrawMode == BeginMode.LineStrip) 
			{
				GL.LineWidth(LineWidth);
			}

			if(DrawMode == BeginMode.Points) 
			{
				GL.PointSize(PointSize);
			}

			// Update display buffer
			if(IsSetFlag(Hy3DMesh.FLAG_ALL))
				UpdateDrawLists();

			if(UseStipple)
			{
				GL.LineStipple(1, StipplePattern);
                GL.Enable(EnableCap.LineStipple);
			}
			
			// Texturing is off while picking and is restored after the draw, so the user's setting
			// survives.
			bool useTexture = UseTexture;
			if(pickingMode)
				UseTexture = false;

			// Draw object
			if(mDrawMethod == Hy3DOglAux.DRAW_METHOD.VBO) 
				DrawVbo(pickingMode);
			else if(mDrawMethod == Hy3DOglAux.DRAW_METHOD.LIST) 
				DrawList(pickingMode);
			else if(mDrawMethod == Hy3DOglAux.DRAW_METHOD.CLASSIC) 
				DrawClassic(pickingMode);

			if(pickingMode)
				UseTexture = useTexture;

			// Undoes the NoHiding state, so later objects get the full depth range.
			if(UseNoHiding)
			{
				GL.DepthRange(0.0, 1.0);
				GL.Disable(EnableCap.AlphaTest);
			}
			
			if(UseStipple)
				GL.Disable(EnableCap.LineStipple);

			// Undoes the two-sided lighting that SetupMaterial switched on.
			GL.LightModel(LightModelParameter.LightModelTwoSide, 0);
			GL.Disable(EnableCap.Normalize);
			GL.Disable(EnableCap.ColorMaterial);
		}

		/**************************************************************************/
		/*!
			@brief
				Draw object passed texCoord color as vertex
				
			@par
				Draw object by Opengl

			@return
				N/A
		*/
		/**************************************************************************/
		public override void DrawFast()
		{
			// DrawFast sets no blending, lighting or culling state. It draws with whatever state
			// GL already holds.
			GL.Color4(mColor.R, mColor.G, mColor.B, mColor.A);		

			if(IsSetFlag(Hy3DMesh.FLAG_ALL))
				UpdateDrawLists();


			bool pickingMode = false;	
			if(mDrawMethod == Hy3DOglAux.DRAW_METHOD.VBO) 
				DrawVbo(pickingMode);
			else if(mDrawMethod == Hy3DOglAux.DRAW_METHOD.LIST) 
				DrawList(pickingMode);
			else if(mDrawMethod == Hy3DOglAux.DRAW_METHOD.CLASSIC) 
				DrawClassic(pickingMode);
		}
		
		/**************************************************************************/
		/*!
			@brief
				Draw object 
				
			@par
				Draw object by Opengl

			@return
				N/A
		*/
		/**************************************************************************/
		public override void Draw(bool pickingMode = false)
		{
			bool bPolyOffset = false;
			if(RenderingMode == RenderingMode.Shaded ||
			   RenderingMode == RenderingMode.ShadedEdge ||
			   RenderingMode == RenderingMode.ShadedPoint)
			{
				if(RenderingMode == RenderingMode.ShadedEdge ||
				   RenderingMode == RenderingMode.Edge ||
				   RenderingMode == RenderingMode.Point ||
				   RenderingMode == RenderingMode.ShadedPoint)
				{
					// Pushes the filled surface back in depth, so the edge or point pass drawn
					// later is not hidden by it.
					Hy3DOglAux.ApplyPolygonOffsetFill();
					bPolyOffset = true;
				}
				else if(UsePolygonOffsetFill)
				{
					Hy3DOglAux.ApplyPolygonOffsetFill();
					bPolyOffset = true; 
				}
				else
					Hy3DOglAux.DisablePolygonOffsetFill();

				if(UseBorder && !pickingMode) 
				{
					// The first pass writes 1 into the stencil buffer wherever the object covers.
					// The outline pass below draws only where the stencil is not 1, so only the
					// part outside the silhouette shows.
					GL.PushAttrib(AttribMask.AllAttribBits);	
					GL.Enable(EnableCap.StencilTest);
					GL.StencilFunc(StencilFunction.Always, (int)1, (uint)0xFFFF);
					GL.StencilOp(StencilOp.Keep, StencilOp.Keep, StencilOp.Replace);
				}

				// back face
				if(VisibleBackFace && !pickingMode)
				{
					Hy3DColor colorCopy = this.GetColor();
					this.SetColor(BackFaceColor);
					// Flipping the cull face draws the back faces in BackFaceColor. Flip and the
					// colour are restored before the front pass.
					this.Flip = !this.Flip;
					this._Draw(pickingMode);
					this.Flip = !this.Flip;
					this.SetColor(colorCopy);
				}
		
				// Draw object
				_Draw(pickingMode);

				if(UseBorder && !pickingMode) 
				{
		 			GL.StencilFunc(StencilFunction.Notequal, (int)1, (uint)0xFFFF);	
					GL.StencilOp(StencilOp.Keep, StencilOp.Keep, StencilOp.Replace);
					GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Line);
					GL.LineWidth(BorderThickness);

					Hy3DColor colorCopy = this.GetColor();
					bool bLighting = this.ReceiveLight;
					this.SetColor(this.BorderColor);
					// The outline is drawn unlit, in a flat BorderColor.
					this.ReceiveLight = false;

					_Draw(pickingMode);
	                GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Fill);
					// Restores every attribute pushed before the stencil setup, which includes the
					// line width.
					GL.PopAttrib();

					this.SetColor(colorCopy);
					this.ReceiveLight = bLighting;
					GL.Disable(EnableCap.StencilTest);
				}
			
				if(bPolyOffset)
					Hy3DOglAux.DisablePolygonOffsetFill();
			}
			
			// ...if not selecting object
			if(!pickingMode)
			{	
				// The overlay pass draws the same mesh unlit on front faces: black lines for
				// edges, yellow points for vertices. Colour and lighting are restored afterwards.
				if(RenderingMode == RenderingMode.ShadedEdge ||
				   RenderingMode == RenderingMode.Edge ||
				   RenderingMode == RenderingMode.Point ||
				   RenderingMode == RenderingMode.ShadedPoint)
				{
					Hy3DColor colorCopy = this.GetColor();
					bool bLighting = this.ReceiveLight;
				
					this.ReceiveLight = false;
					if(RenderingMode == RenderingMode.ShadedEdge ||
				   		RenderingMode == RenderingMode.Edge)
					{
				 		GL.LineWidth(LineWidth);
						this.SetColor(0.0f, 0.0f, 0.0f, 1.0f);
						GL.PolygonMode(MaterialFace.Front, PolygonMode.Line);
					}
					else
					{
						GL.PointSize(PointSize);
						this.SetColor(1.0f, 1.0f, 0.0f, 1.0f);
						GL.PolygonMode(MaterialFace.Front, PolygonMode.Point);
					}

					_Draw(pickingMode);
					// Puts the fill mode back, so later objects draw filled.
					GL.PolygonMode(MaterialFace.Front, PolygonMode.Fill);

					this.ReceiveLight = bLighting;
					this.SetColor(colorCopy);
				}
			}
		}	
		#endregion
	}
}
