/*
 * Keeps every model of the 3D scene in separate lists: print models, G-code slice visuals, UI
 * models and per-layer outline models, plus one base node that groups print models while the
 * printing view is shown. A mode manager singleton reports draw-mode changes to OnModeChange,
 * which switches the static rendering settings of Hy3DPrintModel, sets mesh colouring for surface
 * orientation, and calls PreparePrintingView or UnPreparePrintingView. Draw then picks which lists
 * to render from the manager's current draw mode, and always renders UI models last. Most
 * view-changing methods return early until a slice model has been added, because the first slice
 * model holds the recorded draw mode and raft height.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

using OpenTK;
using OpenTK.Graphics.OpenGL;

using Cubicreator.UICore;
using Cubicreator.ThirdParty.Platform;
using Velvovik.WinFormsUI.Profile;


namespace Cubicreator.Engine3D.Model3D
{
	//
	//The whole scene is one 3DView
	//
	public class Hy3DView : IEnumerable<Hy3DModel>
	{
		//
		//class constructor
		//
		public Hy3DView(Hy3DControl control)
		{
			// The Hy3DModel created below is never put in a list, so enumeration, picking and
			// removal do not see it; only the print and model draw paths reach it.
			mControl = control;
			m_ArrPrintModel = new List<Hy3DModel>();
			m_ArrSliceModel = new List<Hy3DModel>();
			m_ArrUiModel = new List<Hy3DModel>();
			m_ArrOutLines = new List<Hy3DModel>();
            m_PrintModelBase = new Hy3DModel(control, "noname_mesh", 0);

            // Subscribing here ties this view to the singleton's lifetime; the finalizer below
            // removes the handler again.
            HyModeManager.GetInstance().OnModeChange += OnModeChange;
		}

        ~Hy3DView()
        {
            HyModeManager.GetInstance().OnModeChange -= OnModeChange;
        }
		//
		//Control that displays this view
		//
		public Hy3DControl Control
		{
			get { return mControl; }
			private set { mControl = value; }
		}

        /// <summary>
        /// Handles a mode change reported by the mode manager. Returns false and changes nothing
        /// while no slice model exists, because the slice model's DrawMode is where the current
        /// mode is stored. Unlike SetDrawMode, it also stops or starts the G-code visual, clears
        /// stale G-code, and resets colour domains on child print models.
        /// </summary>
        private bool OnModeChange(object sender, Hy3DDrawMode ePrevMode, Hy3DDrawMode eCurrentMode)
        {
            GCodeVisual oModel;
            oModel = this.GetSliceModel();
            if (oModel == null)
            {
                return false;
            }
            if (ePrevMode != eCurrentMode)
            {
                oModel = this.GetSliceModel();
                // Leaving slice mode ends the G-code visual; it is started again only when moving
                // from the slice-and-model overlay back to plain slice mode.
                if (ePrevMode == Hy3DDrawMode.DRAW_MODE_SLICE)
                {
                    oModel.EndVisual();
                }
                if (eCurrentMode == Hy3DDrawMode.DRAW_MODE_SLICE && ePrevMode == Hy3DDrawMode.DRAW_MODE_SLICE_MODEL_OVERLAY)
                {
                    oModel.StartVisual();
                }
            }
            // Entering slice mode while the slice manager reports dirty G-code discards the old
            // toolpath data so it is not drawn.
            if (eCurrentMode == Hy3DDrawMode.DRAW_MODE_SLICE && HySliceManager.GetInstance().IsDirtyGCode)
                this.ClearGCodeVisual();
            
            //오리엔트 모드에서 다른것으로 모드변경
            if (oModel.DrawMode == Hy3DDrawMode.DRAW_MODE_ORIENT_ON_SURFACE &&
               oModel.DrawMode != eCurrentMode)
            {
                foreach (Hy3DModel oModelPrint in m_ArrPrintModel)
                {
                    //색을 변경할때는 어쩔수 없다 모드에다 저장해야한다
                    (oModelPrint as Hy3DPrintModel).Mesh.ColorDomain = Hy3DMesh.COLOR_DOMAIN.MESH;

                    //child 에 있는것도 해주어야 한다
                    List<Hy3DNode> ArrChildNodes = oModelPrint.GetAllChild();
                    for (int i = 0; i < ArrChildNodes.Count; i++)
                    {
                        if (ArrChildNodes[i] is Hy3DPrintModel)
                        {
                            ((Hy3DPrintModel)ArrChildNodes[i]).Mesh.ColorDomain = Hy3DMesh.COLOR_DOMAIN.MESH;
                        }
                    }
                }
            }
            // Storing the new mode on the slice model is what the orient-mode check above reads on
            // the next change.
            oModel.DrawMode = eCurrentMode;
            // Model, print and slice modes use shaded rendering; print and layer-control modes
            // group models under the print base, and model and slice modes release them. Edge and
            // point modes only change the rendering style.
            switch (eCurrentMode)
            {
                case Hy3DDrawMode.DRAW_MODE_MODEL:

                    Hy3DPrintModel.MeshRenderingMode = RenderingMode.Shaded;
                    this.UnPreparePrintingView();
                    break;

                case Hy3DDrawMode.DRAW_MODE_PRINT:
                    Hy3DPrintModel.MeshRenderingMode = RenderingMode.Shaded;
                    this.PreparePrintingView();
                    break;

                case Hy3DDrawMode.DRAW_MODE_SLICE:
                    Hy3DPrintModel.MeshRenderingMode = RenderingMode.Shaded;
                    this.UnPreparePrintingView();
                    break;

                case Hy3DDrawMode.DRAW_MODE_LAYER_CONTROL:
                    PreparePrintingView();
                    break;

                case Hy3DDrawMode.DRAW_MODE_SHADED_EDGE:
                    Hy3DPrintModel.MeshRenderingMode = RenderingMode.ShadedEdge;
                    break;

                case Hy3DDrawMode.DRAW_MODE_SHADED_POINT:
                    Hy3DPrintModel.MeshRenderingMode = RenderingMode.ShadedPoint;
                    break;

                // Face-level colour lets each face carry its own colour so a picked face can be
                // marked; every face starts from the theme's base colour, and children get the
                // same treatment as their parents.
                case Hy3DDrawMode.DRAW_MODE_ORIENT_ON_SURFACE:
                    {
                        foreach (Hy3DModel oModelPrint in m_ArrPrintModel)
                        {
                            if (oModelPrint is Hy3DPrintModel)
                            {
                                Hy3DPrintModel oModelOri = (Hy3DPrintModel)oModelPrint;

                                // for picking, we need to set color to face
                                oModelOri.Mesh.ColorDomain = Hy3DMesh.COLOR_DOMAIN.FACE;

                                // if you don't call this method, it will be automatically when displaying
                                Hy3DColor baseColor = new Hy3DColor(HyMiretoConstant.Theme.MODEL_ORIENTONSURFACE_BASECOLOR);
                                oModelOri.Mesh.ClearAllFaceColor(baseColor);

                                //child 에 있는것도 해주어야 한다
                                List<Hy3DNode> ArrChildNodes = oModelPrint.GetAllChild();
                                for (int i = 0; i < ArrChildNodes.Count; i++)
                                {
                                    if (ArrChildNodes[i] is Hy3DPrintModel)
                                    {
                                        Hy3DPrintModel oChildOri = (Hy3DPrintModel)ArrChildNodes[i];

                                        // for picking, we need to set color to face
                                        oChildOri.Mesh.ColorDomain = Hy3DMesh.COLOR_DOMAIN.FACE;

                                        // if you don't call this method, it will be automatically when displaying
                                        oChildOri.Mesh.ClearAllFaceColor(baseColor);
                                    }
                                }
                            }
                        }
                    }
                    break;
            }
            // Marks the layer data as dirty so the slice model rebuilds it under the new mode.
            oModel.SetDirtyLayer();

            return true;
        }

        /// <summary>
        /// Applies a draw mode directly, with the same rendering switch as OnModeChange but without
        /// starting or ending the G-code visual, without clearing G-code, and touching only
        /// top-level print models, not their children.
        /// </summary>
        public void SetDrawMode(Hy3DDrawMode eDrawMode)
        {
            GCodeVisual oModel;
            oModel = this.GetSliceModel();
            if (oModel == null)
            {
                return;
            }

            //오리엔트 모드에서 다른것으로 모드변경
            if (oModel.DrawMode == Hy3DDrawMode.DRAW_MODE_ORIENT_ON_SURFACE &&
               oModel.DrawMode != eDrawMode)
            {
                foreach (Hy3DModel oModelPrint in m_ArrPrintModel)
                {
                    //색을 변경할때는 어쩔수 없다 모드에다 저장해야한다
                    (oModelPrint as Hy3DPrintModel).Mesh.ColorDomain = Hy3DMesh.COLOR_DOMAIN.MESH;
                }
            }
            oModel.DrawMode = eDrawMode;
            switch (eDrawMode)
            {
                case Hy3DDrawMode.DRAW_MODE_MODEL:
                    Hy3DPrintModel.MeshRenderingMode = RenderingMode.Shaded;
                    this.UnPreparePrintingView();
                    break;

                case Hy3DDrawMode.DRAW_MODE_PRINT:
                    Hy3DPrintModel.MeshRenderingMode = RenderingMode.Shaded;
                    this.PreparePrintingView();
                    break;

                case Hy3DDrawMode.DRAW_MODE_SLICE:
                    Hy3DPrintModel.MeshRenderingMode = RenderingMode.Shaded;
                    this.UnPreparePrintingView();
                    break;

                case Hy3DDrawMode.DRAW_MODE_LAYER_CONTROL:
                    PreparePrintingView();
                    break;

                case Hy3DDrawMode.DRAW_MODE_SHADED_EDGE:
                    Hy3DPrintModel.MeshRenderingMode = RenderingMode.ShadedEdge;
                    break;

                case Hy3DDrawMode.DRAW_MODE_SHADED_POINT:
                    Hy3DPrintModel.MeshRenderingMode = RenderingMode.ShadedPoint;
                    break;

                case Hy3DDrawMode.DRAW_MODE_ORIENT_ON_SURFACE:
                    {
                        foreach (Hy3DModel oModelPrint in m_ArrPrintModel)
                        {
                            if (oModelPrint is Hy3DPrintModel)
                            {
                                Hy3DPrintModel oModelOri = (Hy3DPrintModel)oModelPrint;

                                // for picking, we need to set color to face
                                oModelOri.Mesh.ColorDomain = Hy3DMesh.COLOR_DOMAIN.FACE;

                                // if you don't call this method, it will be automatically when displaying
                                oModelOri.Mesh.ClearAllFaceColor(new Hy3DColor(HyMiretoConstant.Theme.MODEL_ORIENTONSURFACE_BASECOLOR));
                            }
                        }
                    }
                    break;
            }
            oModel.SetDirtyLayer();
        }

        /// <summary>
        /// The support view set here is drawn only in support-edit mode.
        /// </summary>
        public void SetSupport(Hy3DSupportView oSupport)
        {
            m_Support = oSupport;
        }
		//
		//Method that once cleared visual settings for printing to defaults
		//
		public void RestorePrintingView()
		{
			// Only models currently visible are visited, since the enumerator yields print models
			// whose Visible flag is true.
			foreach (Hy3DModel oModel in this.GetPrintableModelEnumerator())
			{
				if (oModel is Hy3DPrintModel)
				{
					((Hy3DPrintModel)oModel).RestoreDisplayColor();

					// IsSinkObject stops the sink offset from being added twice. Example: with
					// ObjectSink 0.5, a model at Z 9.5 that was sunk goes back to Z 10 and its
					// flag is cleared.
					if (oModel.IsSinkObject == true)
					{
                        oModel.Position.Z += HyPrintSettingManager.GetInstance().ObjectSink;
						oModel.IsSinkObject = false;
					}
				}
			}
		}
		//
		//See printing view to prepare in advance
		//
		public void PreparePrintingView()
		{
            // Without a slice model there is no raft height or visual mode to set, so nothing is
            // prepared.
            GCodeVisual oSlicedModel = this.GetSliceModel();
            if (oSlicedModel == null)
            {
                return;
            }

            // make printmodel base
            m_PrintModelBase.RemoveAllChild();

            Hy3DColor displayColor = new Hy3DColor(HyMiretoConstant.Theme.MODEL_SLICEDVIEW_COLOR);
			foreach (Hy3DModel oModel in this.GetPrintableModelEnumerator())
			{
                // Set to the protrusion trial
                if (HyPrintSettingManager.GetInstance().ObjectSink != 0 &&
                    oModel.IsSinkObject == false)
                {
                    oModel.Position.Z -= HyPrintSettingManager.GetInstance().ObjectSink;
                    oModel.IsSinkObject = true;
                }
                m_PrintModelBase.AddChild(oModel);	// those printables go under a new model base

                if (oModel is Hy3DPrintModel)
                {
                    // Prepare for slice
                    ((Hy3DPrintModel)oModel).SetDisplayColor(displayColor);
                }
            }

			// These statics apply to every Hy3DPrintModel at once; SlicingPosition 0 puts the clip
			// at the bottom until monitoring data moves it.
			Hy3DPrintModel.SlicedView = true;
			Hy3DPrintModel.SlicingPosition = 0;
            
            float fRaftThickness = HyPrintSettingManager.GetInstance().RaftPlaneThickness1;
            float fRaftThickness2 = HyPrintSettingManager.GetInstance().RaftPlaneThickness2;
            oSlicedModel.RaftHeight = 0;

            HyPrintSettingManager oPrintSetting = HyPrintSettingManager.GetInstance();

            // Raft height counts only when rafts are enabled and adhesion is "raft", compared in
            // lower case. Example: interface 0.3 + base 0.4 + planes 0.2 and 0.2 gives 1.1, which
            // Draw uses to lift the print base in print mode.
            if (HyPrintSettingManager.GetInstance().RaftUse &&
                HyPrintSettingManager.GetInstance().Platfrom_adhesion.ToLower() == "raft")
            {
                oSlicedModel.RaftHeight = oPrintSetting.RaftInterfaceThickness + oPrintSetting.RaftBaseThickness + fRaftThickness + fRaftThickness2;
            }
            else
            {
                oSlicedModel.RaftHeight = 0;
            }

			oSlicedModel.VisualMode = GCodeVisualMode.TYPE;
			oSlicedModel.UseSolidModel = true;
            oSlicedModel.SetDirtyLayer();
		}
		//
		//Monitoring method
		//
		public void UpdatePrintingView(_Printer_MonitoringData oData)
		{
            // Called with printer monitoring data: shows the layer at the printer's current G-code
            // index in print mode, then moves the model clip to the printer's Z.
            GCodeVisual oSlicedModel = this.GetSliceModel();
            if (oSlicedModel == null)
            {
                return;
            }
			
            // A null layer, such as for an index past the last layer, just skips the layer step;
            // the clip position is still updated.
            Hy3DGcodeLayer nextLayer = oSlicedModel.GetLayer(oData.m_GCodeCurIndex);
            if (nextLayer != null)
            {
                nextLayer.SetSegementVisual(Hy3DDrawMode.DRAW_MODE_PRINT, true);
            }

			this.UpdatePrintClipPosition((float)oData.m_ZAxisValue);
		}
		//
		//Indicates drawn clip in the position of the earlier sliced versions of models in the Z-axis
		//
		public void UpdatePrintClipPosition(float fZAxisValue)
		{
			// Writes a static, so the clip height is shared by all print models.
			Hy3DPrintModel.SlicingPosition = fZAxisValue;
		}
		//
		//Method when you release the printed screen sliced version of the cancellation process
		//
		public void UnPreparePrintingView()
		{
			// Reverses PreparePrintingView: turns off the sliced look, detaches the models from
			// the print base, and then restores colours and sink offsets.
			Hy3DPrintModel.SlicedView = false;
			Hy3DPrintModel.SlicingPosition = 0;

			m_PrintModelBase.RemoveAllChild();	// those printables now belong to "scene modelbase"
			this.RestorePrintingView();
		}

		/// <summary>
		/// Subscribed to every print model in AddModel. A MotionPosition change raises
		/// Event3DViewChanged(true); MotionRotation, or any other property with changed set, raises
		/// it with false; other unchanged properties raise nothing. The change is always forwarded
		/// to EventPrintModelPropertyChanged when it has a handler.
		/// </summary>
		private void OnPropertyChangedEvent(object sender, string name, Type type, object value, bool changed)
		{
			if (Event3DViewChanged != null)
			{
				if (name.Equals("MotionPosition"))
					Event3DViewChanged(true);
				else if (name.Equals("MotionRotation"))
					Event3DViewChanged(false);
				else if (changed == true)
                    Event3DViewChanged(false);
			}
			if (EventPrintModelPropertyChanged != null)
			{
				EventPrintModelPropertyChanged(sender, type, value, changed);
			}
		}

		#region About Models
		/// <summary>
		/// There is a method to add models
		/// </summary>
		/// <param name="oModel"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void AddModel(Hy3DModel oModel)
		{
			// Synchronized locks on this instance, so concurrent AddModel and RemovePrintModel
			// calls run one at a time. Models go to the print, slice or UI list by runtime type; a
			// null model is ignored.
			if (oModel == null) return;

			//
			// On matching the type of load
			//
			if (oModel is Hy3DPrintModel)
			{
				Hy3DPrintModel pModel = oModel as Hy3DPrintModel;
				// A model joins with a name no print model here has ("name", "name (2)", ...; a copy
				// of "name (2)" is numbered after "name"): the model list and the pedestals find
				// their model by name.
				string strName = Regex.Replace(pModel.Name, @" \(\d+\)$", "");
				// The loop checks the model's current Name each round, so it relies on SetName
				// updating Name; n starts at 2 so the first copy gets " (2)".
				for (int n = 2; m_ArrPrintModel.Exists(m => m.Name == pModel.Name); n++)
					pModel.SetName(string.Format("{0} ({1})", strName, n));
				// Hooks property changes so moves and rotations of this model raise the view
				// events.
				pModel.PropertyChangeEvent += OnPropertyChangedEvent;
				m_ArrPrintModel.Add(oModel as Hy3DPrintModel);
			}
			else if (oModel is GCodeVisual)
			{
				m_ArrSliceModel.Add(oModel as GCodeVisual);
			}
			else
			{
				m_ArrUiModel.Add(oModel);
			}

			//This event let us know that 3D view changed.
			if (Event3DViewChanged != null)
				Event3DViewChanged(false);
		}
		//
		//Get the recently added model
		//
		public Hy3DPrintModel GetLastPrintModel()
		{
			// Returns the print model added most recently, or null when the print list is empty.
			if (m_ArrPrintModel.Count > 0)
			{
				return m_ArrPrintModel[m_ArrPrintModel.Count - 1] as Hy3DPrintModel;
			}

			return null;
		}
        //
        //Getter for the print model
        //
        public IEnumerable<Hy3DModel> GetPrintModelEnumerator()
        {
            foreach (Hy3DModel oModel in m_ArrPrintModel)
            {
                yield return oModel;
            }
        }

        /// <summary>
        /// Only the first slice model counts; any others are drawn but are not used by mode or
        /// print logic. Returns null when none has been added.
        /// </summary>
        public GCodeVisual GetSliceModel()
        {
            if (m_ArrSliceModel.Count > 0)
            {
                return m_ArrSliceModel[0] as GCodeVisual;
            }

            return null;
        }
        //
		//Method to get model selected areas
		//
		public IEnumerable<Hy3DModel> GetSelectedPrintModelEnumerator()
		{
			// Yields only top-level print models that are selected; selected children are
			// collected by GetSelectedChildModels.
			foreach (Hy3DModel oModel in m_ArrPrintModel)
			{
				if (oModel.Selected == true)
					yield return oModel;
			}
		}
		//
		//A method to get all possible models
		//
		public IEnumerable<Hy3DModel> GetPrintableModelEnumerator()
		{
			// Lazy enumeration: each pass reads the Visible flags at that moment.
			foreach (Hy3DModel oModel in m_ArrPrintModel)
			{
				if (oModel.Visible == true)
					yield return oModel;
			}
		}
		//
		//Method to obtain the number of selected print models
		//
		public int SelectedPrintModelCount
		{
			// Counts selected top-level print models; children are not counted.
			get
			{
				int nCnt=0;
				
				foreach (Hy3DModel oModel in m_ArrPrintModel)
				{
					if (oModel.Selected == true)
                        nCnt++;
				}

				return nCnt;
			}
		}
		//
		//Method to obtain the number of printable models
		//
		public int SelectedPrintableModelCount
		{
			// Counts print models whose Printable flag is true, whether they are selected or not.
			get
			{
				int nCnt = 0;

				foreach (Hy3DModel oModel in m_ArrPrintModel)
				{
					if ((oModel as Hy3DPrintModel).Printable == true)
						nCnt++;
				}

				return nCnt;
			}
		}
		//
		//Method to remove specific print model
		//
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void RemovePrintModel(Hy3DModel oModel)
		{
			// Raises Event3DViewChanged with true once the print model is removed; nothing is
			// detached from the property event.
			m_ArrPrintModel.Remove(oModel);

			//This event let us know that 3D view changed.
			if (Event3DViewChanged != null)
				Event3DViewChanged(true);

		}
        /// <summary>
        /// Removes the model from the first list that holds it, checking print, outline, slice and
        /// UI lists in that order. Unlike RemovePrintModel, it raises no event.
        /// </summary>
        public void Remove(Hy3DModel model)
        {
            if (m_ArrPrintModel.Remove(model))
                return;

            if (m_ArrOutLines.Remove(model))
                return;

            if (m_ArrSliceModel.Remove(model))
                return;

            m_ArrUiModel.Remove(model);
        }

		/// <summary>
		/// Counts print models only, while enumeration also yields slice and UI models.
		/// </summary>
		public int Count
		{
			get
			{
                return m_ArrPrintModel.Count;
			}
		}

		#region Enumerator Implementation
        /// <summary>
        /// Yields print, then slice, then UI models. Outlines and the print base are not included.
        /// </summary>
        public IEnumerator<Hy3DModel> GetEnumerator()
        {
            foreach (Hy3DModel oModel in m_ArrPrintModel)
            {
                yield return oModel;
            }

            foreach (Hy3DModel oModel in m_ArrSliceModel)
            {
                yield return oModel;
            }

            foreach (Hy3DModel oModel in m_ArrUiModel)
            {
                yield return oModel;
            }

        }

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}
		#endregion

		#endregion

		#region Model Picking
		/// <summary>
		/// Method to find out the 3DModel that was clicked during picking.
		/// </summary>
		/// <param name="pickingId"></param>
		/// <returns></returns>
		public Hy3DModel GetPicking3DModel(uint pickingId)
		{
			// Picking asks each top-level model to resolve the id, which can return a nested
			// model; print models are asked first, then slice and UI models, and the first match
			// wins.
			foreach (Hy3DModel oModel in m_ArrPrintModel)
			{
				Hy3DModel oTmpModel = oModel.GetModel(pickingId);
				if (oTmpModel != null) return oTmpModel;
			}
			foreach (Hy3DModel oModel in m_ArrSliceModel)
			{
				Hy3DModel oTmpModel = oModel.GetModel(pickingId);
				if (oTmpModel != null) return oTmpModel;
			}
			foreach (Hy3DModel oModel in m_ArrUiModel)
			{
				Hy3DModel oTmpModel = oModel.GetModel(pickingId);
				if (oTmpModel != null) return oTmpModel;
			}
			return null;
		}

		/// <summary>
		/// Method that selects a specific 3DModel
		/// </summary>
		/// <param name="model"></param>
		public void SetSelectModel(Hy3DModel model)
		{
            model.Selected = true;
		}

		public void SetSelectModelAll(bool bState)
		{
			// Sets the flag only on top-level print models; children keep their selection.
			foreach (Hy3DModel oModel in m_ArrPrintModel)
			{
				oModel.Selected = bState;
			}
		}
		/// <summary>
		/// Method to add one model to make it selected
		/// </summary>
		/// <param name="model"></param>
		public void AddSelectedModel(Hy3DModel model)
		{
			model.Selected = true;
		}
		/// <summary>
		/// Method to toggle the selected status
		/// </summary>
		/// <param name="model"></param>
		public void ToggleSelection(Hy3DModel model)
		{
			// Works on any model passed in, not only ones held by this view.
			model.Selected = !model.Selected;
		}
		/// <summary>
		/// Method to get the selected 3DModel
		/// </summary>
		/// <returns></returns>
		public List<Hy3DPrintModel> GetSelectedModels()
		{
			List<Hy3DPrintModel> arrSelectedList = new List<Hy3DPrintModel>();
			foreach (Hy3DModel oModel in m_ArrPrintModel)
			{
				if (oModel.Selected == true)
					arrSelectedList.Add((Hy3DPrintModel)oModel);
			}
			return arrSelectedList;
		}
		//
		//Method to get the selected child models
		//
		public List<Hy3DPrintModel> GetSelectedChildModels()
		{
			// Walks all children of every print model, whatever the parent's selection, and keeps
			// selected children that are print models.
			List<Hy3DPrintModel> arrSelectedList = new List<Hy3DPrintModel>();
			foreach (Hy3DModel oModel in m_ArrPrintModel)
			{
				List<Hy3DNode> ArrChild = oModel.GetAllChild();
				for (int i = 0; i < ArrChild.Count; ++i)
				{
					if (ArrChild[i] is Hy3DPrintModel)
					{
						Hy3DPrintModel oChildModel = (Hy3DPrintModel)ArrChild[i];
						if (oChildModel.Selected == true)
							arrSelectedList.Add(oChildModel);
					}
				}
			}
			return arrSelectedList;
		}


		/// <summary>
		/// With visibleOnly false, every print model is returned; with true, only visible ones. The
		/// cast assumes the print list holds only Hy3DPrintModel, which AddModel ensures.
		/// </summary>
		public List<Hy3DPrintModel> GetPrintModels(bool visibleOnly=false)
		{
			List<Hy3DPrintModel> arrSelectedList = new List<Hy3DPrintModel>();
			foreach (Hy3DModel oModel in m_ArrPrintModel)
			{
				if ((visibleOnly == true && oModel.Visible == true) || visibleOnly == false)
				arrSelectedList.Add((Hy3DPrintModel)oModel);
			}
			return arrSelectedList;
		}
		//
		//a method to check whether the selected
		//
		public bool IsSelected(Hy3DModel m)
		{
			// True only if the model is one of this view's top-level print models and is selected;
			// children always return false.
			foreach (Hy3DModel model in m_ArrPrintModel)
			{
				if ( m == model)
					if (model.Selected == true)
						return true;
			}
			return false;
		}
		#endregion



		#region Layer Outlines
		/// <summary>
		/// Methods to manage the data to be drawn on the surface of the model
		/// </summary>
		/// <param name="oOutlineData"></param>
		public void UpdateOutline(HySliceOutline oOutlineData)
		{
			// Clearing ReadyOutlines while the list is rebuilt stops Draw from showing a
			// half-filled outline list in layer-control mode.
			ReadyOutlines = false;
			m_ArrOutLines.Clear();
			// MakePolygonData fills the list by reference; each entry appears to be one layer's
			// outline, indexed by layer in SetLayerVisible.
			oOutlineData.MakePolygonData(mControl, ref m_ArrOutLines);
			ReadyOutlines = true;

            // Invalidate(false) asks the control to repaint so the new outlines appear.
            mControl.Invalidate(false);
		}

		public void SetLayerVisible(int nPrevIndex, int nNextIndex)
		{
			// Hides the old layer and then shows the new one, so when both indices match the layer
			// ends up visible.
			this.SetLayerVisible(nPrevIndex, false);
			this.SetLayerVisible(nNextIndex, true);
		}
		public void SetLayerVisible(int nIdx, bool bState)
		{
			// Negative indices and indices at or past the outline count are ignored, so callers
			// need not check bounds.
			if (nIdx < 0)
			{
				return;
			}

			if (m_ArrOutLines.Count > nIdx)
			{
				m_ArrOutLines[nIdx].Visible = bState;
			}
		}
		#endregion
        #region Draw
        public void Draw(bool pickingMode)
        {
            // The mode is read from the manager at every draw, so a mode change takes effect on
            // the next frame without further calls.
            Hy3DDrawMode eDrawMode = HyModeManager.GetInstance().DrawMode;
            switch (eDrawMode)
            {
                case Hy3DDrawMode.DRAW_MODE_MODEL:
                case Hy3DDrawMode.DRAW_MODE_SHADED_EDGE:
                case Hy3DDrawMode.DRAW_MODE_SHADED_POINT:
                case Hy3DDrawMode.DRAW_MODE_ORIENT_ON_SURFACE:
                case Hy3DDrawMode.DRAW_MODE_STAGE_EDIT:
                    foreach (Hy3DModel oModel in m_ArrPrintModel)
                    {
                        oModel.Draw(pickingMode);
                    }
                    break;

                // Layer control shows only visible print models, plus outlines once UpdateOutline
                // has finished building them.
                case Hy3DDrawMode.DRAW_MODE_LAYER_CONTROL:
                    {
                        foreach (Hy3DModel oModel in this.GetPrintableModelEnumerator())
                        {
                            oModel.Draw(pickingMode);
                        }

                        if (ReadyOutlines == true)
                        {
                            foreach (Hy3DModel oModel in m_ArrOutLines)
                            {
                                oModel.Draw(pickingMode);
                            }
                        }
                    }
                    break;

                case Hy3DDrawMode.DRAW_MODE_SLICE:
                    foreach (Hy3DModel oModel in this.m_ArrSliceModel)
                    {
                        oModel.Draw(pickingMode);
                    }
                    break;

                // Print mode draws the slice visuals, then the base that holds the printable
                // models, lifted to the raft height so the models sit on top of the raft. It reads
                // slice model zero directly.
                case Hy3DDrawMode.DRAW_MODE_PRINT:
                    {
                        GCodeVisual oSliceModel = m_ArrSliceModel[0] as GCodeVisual;

                        // draw all slice visual model
                        foreach (Hy3DModel oModel in this.m_ArrSliceModel)
                        {
                            oModel.Draw(pickingMode);
                        }

                        // draw model base
                        m_PrintModelBase.Position.Z = oSliceModel.RaftHeight;
                        m_PrintModelBase.Draw(pickingMode);
                    }
                     break;

                // The overlay draws visible print models and slice visuals together in one pass.
                case Hy3DDrawMode.DRAW_MODE_SLICE_MODEL_OVERLAY:
                    foreach (Hy3DModel oModel in this.GetPrintableModelEnumerator())
                    { 	
                        oModel.Draw(pickingMode);
                    }

                    Hy3DModel oSliceModel2 = m_ArrSliceModel[0];
                    foreach (Hy3DModel oModel in this.m_ArrSliceModel)
                    {
                        oModel.Draw(pickingMode);
                    }
                    break;

                // Support edit draws visible print models and the support view, when one has been
                // set.
                case Hy3DDrawMode.DRAW_MODE_SUPPORT_EDIT:
                    foreach (Hy3DModel oModel in this.GetPrintableModelEnumerator())
                    { 	
                        oModel.Draw(pickingMode);
                    }

                    if (m_Support != null)
                    {
                        m_Support.Draw(pickingMode);
                    }
                    break;
            }

            // draw UI model
            foreach (Hy3DModel oModel in m_ArrUiModel)
            {
                oModel.Draw(pickingMode);
            }
        }
        #endregion

        #region 3D View Reset
        /// <summary>
        /// Empties the print list without detaching the models' property handlers, removing them
        /// from the print base, or raising view events.
        /// </summary>
        public void ClearPrintModels()
        {
            List<Hy3DPrintModel> arrPrintModels = GetPrintModels(false);
            if (arrPrintModels != null)
            {
                m_ArrPrintModel.Clear();
            }

            return;
        }
        //
        //Method that deletes all the movements recorded in the GCodevisual
        //
        public void ClearGCodeVisual()
        {
            // Empties the recorded moves of the first slice model; does nothing when no slice
            // model exists.
            GCodeVisual oSliceModel;
            oSliceModel = this.GetSliceModel();
            if(oSliceModel != null)
            {
                oSliceModel.Clear();
            }

            return;
        }
		#endregion


		//Property about 3D View
		#region Viewport screen
		Hy3DControl mControl;
		#endregion
		#region Member about Events
		/// <summary>
		/// Public delegate fields. Event3DViewChanged gets true when a model was moved or removed
		/// and false for other changes, and is raised only when a handler is attached.
		/// </summary>
		public onObjectMoved eventObjectMoved;
		public onObjectSelected eventObjectSelected;
		public OnPrintModelPropertyChanged EventPrintModelPropertyChanged;
		public On3DViewChanged Event3DViewChanged;
		#endregion
		#region Member about Macro
		public bool autoupdateable = false;
		public int slowCounter = 0;
		public uint timeCall = 0;
        public bool objectsSelected = false;
		#endregion

		#region Member about Models
		// 3D Model array
		List<Hy3DModel> m_ArrPrintModel;
		/// <summary>
		/// Holds GCodeVisual instances; the first one also records the current draw mode and raft
		/// height.
		/// </summary>
		List<Hy3DModel> m_ArrSliceModel;
		// Draw UI model
		List<Hy3DModel> m_ArrUiModel;
		#endregion

		#region Layer about Member
		//List about multilayer member
		List<Hy3DModel> m_ArrOutLines;
		/// <summary>
		/// False while UpdateOutline rebuilds the outline list; Draw shows outlines only when true.
		/// </summary>
		bool ReadyOutlines = false;
		#endregion

        #region Member about Printed
        /// <summary>
        /// Its children are the printable models placed by PreparePrintingView; it is drawn only in
        /// print mode.
        /// </summary>
        Hy3DModel m_PrintModelBase;	// this objement model bundle sliced moedl
        #endregion

        #region Member about Support
        Hy3DSupportView m_Support;
        #endregion
    }
}
