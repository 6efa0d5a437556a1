/////////////////////////////////////////////////////////////////////////////////////////////////

using Cubicreator.Engine3D.Model3D;
using Cubicreator.UICore;
using Cubicreator.ThirdParty.Platform;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Velvovik.WinFormsUI.Profile;

/////////////////////////////////////////////////////////////////////////////////////////////////
namespace Cubicreator.UIs.UIComponents
{
	////////////////////////////////////////////////////////////////////////////////////////
	public class HyToolStrip : UserControl, IHyFormEditor
	{
		////////////////////////////////////////////////////////////////////////////////////////
		private const string HY_EDITOR_NAME = "HyToolStrip";
		////////////////////////////////////////////////////////////////////////////////////////
		private HyToolBarImplement_2D	m_TooBarImplement;
		private IContainer				components = null;

		////////////////////////////////////////////////////////////////////////////////////////
		public HyToolStrip()
		{
			// InitializeComponent sets the initial size of 150 by 75 before it attaches the Resize
			// handler. Because of that order, the size change it makes cannot reach OnResize while
			// m_TooBarImplement is still null. The Width and Height read a few lines below are the
			// values set here.
			InitializeComponent();
			// UserPaint means the control draws itself through OnPaint. ResizeRedraw repaints the
			// whole client area on every resize. AllPaintingInWmPaint skips the separate
			// background erase, so the toolbar content is drawn in one pass.
			InitializeControlStyle();

			// The toolbar content is sized from the control's current Width and Height, which here
			// are the 150 by 75 set by InitializeComponent. OnResize later corrects the height and
			// passes the real dimensions through DoToolBarSizeChange.
			HyToolBarContent 	toolBarContent 	= new HyToolBarContent(HyToolBarManager.GetInstance(), Width, Height);
			HyTextMenuContent	textMenu		= new HyTextMenuContent(this);
			HyStatusStrip		statusPanel		= new HyStatusStrip();

			// m_TooBarImplement comes from the content object, not from the manager singleton.
			// OnPaint, OnResize and several status cases dereference it, so it must be assigned
			// before any of them can run.
			m_TooBarImplement = toolBarContent.GetTooBarImplement();
			// This call hands the implementation this control as the host, together with the
			// toolbar content, the text menu and the status strip. Later calls such as
			// RefreshContent, UpdateContent and ResetToolStripPanel work on the panel set up here.
			m_TooBarImplement.SetToolStripPanel(this, toolBarContent, textMenu, statusPanel);

			// Registration comes last in setup, after m_TooBarImplement is set. Anything that
			// reaches this control through HyFormEditorManager can therefore rely on the toolbar
			// implementation already existing.
			RegisterEditor();

			// HyModeManager is a singleton that outlives this control. Without the Disposed
			// handler below, its OnModeChange event would keep a reference to the disposed control
			// and keep calling OnDrawModeChange.
			this.Disposed += new EventHandler(HyToolStrip_Disposed);
			// Mode changes from HyModeManager may be raised off the UI thread. OnDrawModeChange
			// therefore routes its UI update through SetViewTypeGroupEnableState, which marshals
			// the call when needed.
			HyModeManager.GetInstance().OnModeChange += new HyEventModeChange(OnDrawModeChange);
		}

		////////////////////////////////////////////////////////////////////////////////////////
		private void HyToolStrip_Disposed(object sender, EventArgs e)
		{
			// Removing with a newly created delegate works because delegate equality compares the
			// target object and the method. This handler instance and method match the one added
			// in the constructor.
			HyModeManager.GetInstance().OnModeChange -= new HyEventModeChange(OnDrawModeChange);
		}

		////////////////////////////////////////////////////////////////////////////////////////
		private bool OnDrawModeChange(object sender, Hy3DDrawMode ePrevMode, Hy3DDrawMode eCurrentMode)
		{
			// Only two transitions have an effect. Going from slice to slice-with-model-overlay
			// disables the view type group. The reverse transition enables it again. Any other
			// pair, including slice to modeling, leaves the group as it is. Every path returns
			// false.
			if (ePrevMode == Hy3DDrawMode.DRAW_MODE_SLICE && eCurrentMode == Hy3DDrawMode.DRAW_MODE_SLICE_MODEL_OVERLAY)
			{
				SetViewTypeGroupEnableState(false);
			}
			else if (ePrevMode == Hy3DDrawMode.DRAW_MODE_SLICE_MODEL_OVERLAY && eCurrentMode == Hy3DDrawMode.DRAW_MODE_SLICE)
			{
				SetViewTypeGroupEnableState(true);
			}
			return false;
		}

		////////////////////////////////////////////////////////////////////////////////////////
		private void SetViewTypeGroupEnableState(bool bEnabled)
		{
			// When called from a non-UI thread, BeginInvoke queues the real work on the control's
			// thread and returns at once. The enable state therefore changes some time after this
			// method has returned, not before.
			if (InvokeRequired)
			{
				BeginInvoke(new Action<bool>(_SetViewTypeGroupEnableState), bEnabled);
				return;
			}

			_SetViewTypeGroupEnableState(bEnabled);
		}

		////////////////////////////////////////////////////////////////////////////////////////
		private void _SetViewTypeGroupEnableState(bool bEnabled)
		{
			// The button decides the state. Each of the four view-type text menu items below
			// copies the button's resulting Enable value instead of bEnabled. The menu therefore
			// always follows what the button actually ended up with.
			HyButton viewTypeGroupButton = HyToolBarManager.GetInstance().FindButton(HyButtonAction.VIEW_TYPE_GROUP) as HyButton;
			if (viewTypeGroupButton != null)
			{
				viewTypeGroupButton.Enable = bEnabled;
			}

			// The modeling, point, slice and edge menu items all belong to the VIEW_TYPE_GROUP
			// drop-down. Each lookup uses the enum member's name string as the menu key, and an
			// item that is not found is skipped.
			ToolStripMenuItem viewTypeGroupTextMenuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.MODE_MODELING.ToString()) as ToolStripMenuItem;
			if (viewTypeGroupTextMenuItem != null)
			{
				viewTypeGroupTextMenuItem.Enabled = viewTypeGroupButton.Enable;
			}
			viewTypeGroupTextMenuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.MODE_POINT.ToString()) as ToolStripMenuItem;
			if (viewTypeGroupTextMenuItem != null)
			{
				viewTypeGroupTextMenuItem.Enabled = viewTypeGroupButton.Enable;
			}
			viewTypeGroupTextMenuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.MODE_SLICE.ToString()) as ToolStripMenuItem;
			if (viewTypeGroupTextMenuItem != null)
			{
				viewTypeGroupTextMenuItem.Enabled = viewTypeGroupButton.Enable;
			}
			viewTypeGroupTextMenuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.MODE_EDGE.ToString()) as ToolStripMenuItem;
			if (viewTypeGroupTextMenuItem != null)
			{
				viewTypeGroupTextMenuItem.Enabled = viewTypeGroupButton.Enable;
			}
		}

		////////////////////////////////////////////////////////////////////////////////////////
		private void InitializeControlStyle()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
		}

		////////////////////////////////////////////////////////////////////////////////////////
		private void OnContentScreenUpdate(object sender, bool bDirty)
		{
		}

		////////////////////////////////////////////////////////////////////////////////////////
		protected override void OnPaint(PaintEventArgs e)
		{
			// Painting is handed entirely to the toolbar implementation's RefreshContent.
			// base.OnPaint is not called, so handlers attached to this control's Paint event are
			// not raised.
			m_TooBarImplement.RefreshContent();
		}

		////////////////////////////////////////////////////////////////////////////////////////
		private void OnMouseDown(object sender, MouseEventArgs e)
		{
			// Mouse input is passed to the toolbar manager singleton as touch states, using client
			// coordinates. Down, move and up map one to one onto DOWN, MOVE and UP.
			HyToolBarManager.GetInstance().OnTouchEventSync(HyTouchState.DOWN, e.X, e.Y);
		}

		////////////////////////////////////////////////////////////////////////////////////////
		private void OnMouseEnter(object sender, EventArgs e)
		{
		}

		////////////////////////////////////////////////////////////////////////////////////////
		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			HyToolBarManager.GetInstance().OnTouchEventSync(HyTouchState.MOVE, e.X, e.Y);
		}

		////////////////////////////////////////////////////////////////////////////////////////
		private void OnMouseUp(object sender, MouseEventArgs e)
		{
			HyToolBarManager.GetInstance().OnTouchEventSync(HyTouchState.UP, e.X, e.Y);
		}

		////////////////////////////////////////////////////////////////////////////////////////
		private void OnMouseLeave(object sender, EventArgs e)
		{
			// Leaving the control sends NONE at 0,0, so the manager can clear hover or press state
			// even though the pointer position is no longer known.
			HyToolBarManager.GetInstance().OnTouchEventSync(HyTouchState.NONE, 0, 0);
		}

		////////////////////////////////////////////////////////////////////////////////////////
		private void OnResize(object sender, EventArgs e)
		{
			// The height is snapped to the text menu height plus the toolbar height for the
			// current size, and the width is kept. Setting Size here raises Resize once more. On
			// that second pass the size already matches, so the setter changes nothing and no
			// further event follows. Example: a SMALL strip dragged to 200 pixels tall returns to
			// TEXT_MENU_HEIGHT plus TOOL_BAR_HEIGHT_SMALL.
			switch (m_TooBarImplement.ToolStripSize)
			{
				case HyToolStripSize.SMALL:
					Size = new Size(Width, HyMiretoConstant.Theme.TEXT_MENU_HEIGHT + HyMiretoConstant.Theme.TOOL_BAR_HEIGHT_SMALL);
					break;

				case HyToolStripSize.MEDIUM:
					Size = new Size(Width, HyMiretoConstant.Theme.TEXT_MENU_HEIGHT + HyMiretoConstant.Theme.TOOL_BAR_HEIGHT_MEDIUM);
					break;

				case HyToolStripSize.LARGE:
					Size = new Size(Width, HyMiretoConstant.Theme.TEXT_MENU_HEIGHT + HyMiretoConstant.Theme.TOOL_BAR_HEIGHT_LARGE);
					break;
			}
			// The implementation is told the final dimensions after any height correction. A
			// ToolStripSize that none of the cases match leaves the height as the user set it, but
			// still gets passed through here.
			m_TooBarImplement.DoToolBarSizeChange(Width, Height);
		}

		#region Command Interface..............................................................
		////////////////////////////////////////////////////////////////////////////////////////
		public void UpdateStatus(object sender, HyCommandType eCommand, object[] arrArgs)
		{
			// This is the public IHyFormEditor entry point for commands. From a worker thread it
			// queues _UpdateStatus through BeginInvoke and returns. The arrArgs array is passed as
			// a reference, so the queued call sees its contents at the time it runs.
			if (InvokeRequired)
			{
				BeginInvoke(new Action<object, HyCommandType, object[]>(_UpdateStatus), sender, eCommand, arrArgs);
				return;
			}

			_UpdateStatus(sender, eCommand, arrArgs);
		}

		////////////////////////////////////////////////////////////////////////////////////////
		private void _UpdateStatus(object sender, HyCommandType eCommand, object[] arrArgs)
		{
			// Each case reads arrArgs in its own layout, by index and type. A command with no
			// matching case does nothing here, but it still reaches the undo/redo check after the
			// switch.
			switch (eCommand)
			{
				case HyCommandType.CMD_MENU_CHANGE:
					{
						// The first argument must be a boxed HyMenuMode; any other type makes the
						// unboxing cast throw.
						HyMenuMode eMode = (HyMenuMode)arrArgs[0];
						HyToolBarManager.GetInstance().UpdateTextMenu(eMode);
					}
					break;

				case HyCommandType.CMD_MODEL_SELECT:
				case HyCommandType.CMD_MODEL_DESELECT:
				case HyCommandType.CMD_MODEL_DELETE_COMPLETE:
					{
						// DrawMode is tested as a flags value. When the no-editable flag is set,
						// the break leaves the switch before any button changes, but the history
						// check after the switch still runs.
						Hy3DDrawMode drawMode = HyModeManager.GetInstance().DrawMode;
						if (drawMode.HasFlag(Hy3DDrawMode.DRAW_MODE_NO_EDITABLE_FLAG) == true)
							break;

						// For selection and delete commands, the first argument is expected to be
						// the 3D view that holds the selection counts.
						Hy3DView v3dcModel = arrArgs[0] as Hy3DView;
						int SelectedPrintModelCount = v3dcModel.SelectedPrintModelCount;
						// A selected support, or a current stage, counts as one selection when no
						// print model is selected. Example: zero models and one support selected
						// gives a count of 1, so save, delete, copy, manipulator, auto position
						// and fit stay enabled.
						if (SelectedPrintModelCount == 0)
						{
							if (HySupportManager.GetInstance().SelectedSupport != null)
								SelectedPrintModelCount = 1;
							else if (HyStageManager.GetInstance().CurrentStage != null)
								SelectedPrintModelCount = 1;
						}


						// Each pair below follows the same pattern. The toolbar button is set from
						// the selection count, then the matching text menu item copies the
						// button's Enable value.
						HyButton button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.FILE_SAVE_MODEL) as HyButton;
						ToolStripMenuItem textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuFile.FILE_SAVE_MODEL.ToString()) as ToolStripMenuItem;
						if (button != null)
						{
							button.Enable = (SelectedPrintModelCount > 0);
						}
						if (textMenu != null)
						{
							textMenu.Enabled = button.Enable;
						}

						button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_DELETE) as HyButton;
						textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_DELETE.ToString()) as ToolStripMenuItem;
						if (button != null)
						{
							button.Enable = (SelectedPrintModelCount > 0);
						}
						if (textMenu != null)
						{
							textMenu.Enabled = button.Enable;
						}

						button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_COPY) as HyButton;
						textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_COPY.ToString()) as ToolStripMenuItem;
						if (button != null)
						{
							button.Enable = (SelectedPrintModelCount > 0);
						}
						if (textMenu != null)
						{
							textMenu.Enabled = button.Enable;
						}

						button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_MANIPULATOR) as HyButton;
						textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_MANIPULATOR.ToString()) as ToolStripMenuItem;
						if (button != null)
						{
							button.Enable = (SelectedPrintModelCount > 0);
						}
						if (textMenu != null)
						{
							textMenu.Enabled = button.Enable;
						}
						
						button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.AUTO_POSITION) as HyButton;
						textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.AUTO_POSITION.ToString()) as ToolStripMenuItem;
						if (button != null)
						{
							button.Enable = (SelectedPrintModelCount > 0);
						}
						if (textMenu != null)
						{
							textMenu.Enabled = button.Enable;
						}

						button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.VIEW_ACTION_FIT) as HyButton;
						textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.VIEW_ACTION_FIT.ToString()) as ToolStripMenuItem;
						if (button != null)
						{
							button.Enable = (SelectedPrintModelCount > 0);
						}
						if (textMenu != null)
						{
							textMenu.Enabled = button.Enable;
						}

						button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_MANUALSUPPORT) as HyButton;
						textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_MANUALSUPPORT.ToString()) as ToolStripMenuItem;
						// Manual support, layer control and orient-on-surface use
						// SelectedPrintableModelCount instead of the adjusted count. A selected
						// support or stage alone therefore does not enable these three.
						if (button != null)
						{
							button.Enable = v3dcModel.SelectedPrintableModelCount > 0;
						}
						if (textMenu != null)
						{
							textMenu.Enabled = button.Enable;
						}

						button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_LAYERCONTROL) as HyButton;
						textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_LAYERCONTROL.ToString()) as ToolStripMenuItem;
						if (button != null)
						{
							button.Enable = v3dcModel.SelectedPrintableModelCount > 0;
						}
						if (textMenu != null)
						{
							textMenu.Enabled = button.Enable;
						}

						button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_ORIENTONSURFACE) as HyButton;
						textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_ORIENTONSURFACE.ToString()) as ToolStripMenuItem;
						if (button != null)
						{
							button.Enable = v3dcModel.SelectedPrintableModelCount > 0;
						}
						if (textMenu != null)
						{
							textMenu.Enabled = button.Enable;
						}
					}
					break;

				case HyCommandType.CMD_MODELLIST_LOADED:
					{
						// The third argument is turned into a string and passed to the
						// recent-files list. The first two arguments are not used by this case.
						HyToolBarManager.GetInstance().UpdateRecentFiles(arrArgs[2].ToString());
					}
					break;

				case HyCommandType.CMD_VIEW_LAYER_CONTROL:
					{
						// The layer-control button and menu check follow bShow. Print start is
						// disabled while the layer view is shown. Whatever bShow is, the view-type
						// drop-down switches back to modeling and its icon is refreshed.
						bool bShow = (bool)(arrArgs[0]);
						HyButtonToggle button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_LAYERCONTROL) as HyButtonToggle;
						ToolStripMenuItem textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_LAYERCONTROL.ToString()) as ToolStripMenuItem;
						if (button != null)
						{
							button.Toggle = bShow;
						}
						if (textMenu != null)
						{
							textMenu.Checked = bShow;
						}
						HyButton startButton = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_START) as HyButton;
						if (startButton != null)
						{
							startButton.Enable = !bShow;
						}
						HyDropDownButton viewButton = HyToolBarManager.GetInstance().FindButton(HyButtonAction.VIEW_TYPE_GROUP) as HyDropDownButton;
						if (viewButton != null)
						{
							viewButton.ButtonAction = HyButtonAction.MODE_MODELING;
							HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.MODE_MODELING);
						}
						break;
					}
				
				case HyCommandType.CMD_START_MODEL_ORIENTONSURFACE:
					{
						// Print start is set to the opposite of the orient-on-surface button's
						// current Enable value. It is read as it stands when this command arrives,
						// not taken from arrArgs.
						HyButton eNable = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_ORIENTONSURFACE) as HyButton;
						HyButton eStart = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_START) as HyButton;
						if (eStart != null )
						{
							eStart.Enable = !eNable.Enable;
						}
					}
					break;
				case HyCommandType.CMD_MANIPULATOR_STATE_UPDATE:
					{
						// The manipulator toggle button and its menu check both mirror the boolean
						// in the first argument.
						bool isShow = (bool)(arrArgs[0]);
						HyButtonToggle button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_MANIPULATOR) as HyButtonToggle;
						ToolStripMenuItem textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_MANIPULATOR.ToString()) as ToolStripMenuItem;
						if (button != null)
						{
							button.Toggle = isShow;
						}
						if (textMenu != null)
						{
							textMenu.Checked = isShow;
						}
					}	
					break;
				case HyCommandType.CMD_MANUAL_SUPPORT_EDITOR_UPDATE:
					{
						// Showing the manual support editor toggles its button and menu check on
						// and disables print start. Hiding it reverses all three.
						bool bShow = (bool)(arrArgs[0]);
						HyButtonToggle button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_MANUALSUPPORT) as HyButtonToggle;
						HyButton startButton = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_START) as HyButton;
						ToolStripMenuItem textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_MANUALSUPPORT.ToString()) as ToolStripMenuItem;
						if (button != null)
						{
							button.Toggle = bShow;
						}
						if (textMenu != null)
						{
							textMenu.Checked = bShow;
						}
						if (startButton != null)
						{
							startButton.Enable = !bShow;
						}
					}
					break;
				case HyCommandType.CMD_STAGE_EDITOR_UPDATE:
					{
						bool bShow = (bool)(arrArgs[0]);
						// The three buttons below flip their current Enable value instead of
						// setting it from arrArgs. Each stage-editor update inverts them, so two
						// updates in a row return them to where they started. Each menu item
						// copies its button.
						HyButtonToggle button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_LAYERCONTROL) as HyButtonToggle;
						ToolStripMenuItem textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_LAYERCONTROL.ToString()) as ToolStripMenuItem;
						if (button != null)
						{
							button.Enable = !button.Enable;
						}
						if (textMenu != null)
						{
							textMenu.Enabled = button.Enable;
						}

						button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_MANUALSUPPORT) as HyButtonToggle;
						textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_MANUALSUPPORT.ToString()) as ToolStripMenuItem;
						if (button != null)
						{
							button.Enable = !button.Enable;
						}
						if (textMenu != null)
						{
							textMenu.Enabled = button.Enable;
						}

						// Orient-on-surface is looked up as HyButtonEx, while the other two
						// buttons in this case are looked up as HyButtonToggle. A button of
						// another type comes back null and is skipped.
						HyButtonEx orientButton = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_ORIENTONSURFACE) as HyButtonEx;
						textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_ORIENTONSURFACE.ToString()) as ToolStripMenuItem;
						if (orientButton != null)
						{
							orientButton.Enable = !orientButton.Enable;
						}
						if (textMenu != null)
						{
							textMenu.Enabled = orientButton.Enable;
						}
					}
					break;
				// The four camera shortcut commands and file-open completion all do the same
				// thing. Each resets the view-mode icon to center and checks the center view menu
				// item.
				case HyCommandType.CMD_SHORT_CAMERA_LEFT:
					HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.VIEW_MODE_CENTER);
					HyToolBarManager.GetInstance().UpdateTextMenuCheckStatus(HyTextMenuView.VIEW_MODE_CENTER.ToString());
					break;
				case HyCommandType.CMD_SHORT_CAMERA_RIGHT:
					HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.VIEW_MODE_CENTER);
					HyToolBarManager.GetInstance().UpdateTextMenuCheckStatus(HyTextMenuView.VIEW_MODE_CENTER.ToString());
					break;
				case HyCommandType.CMD_SHORT_CAMERA_UP:
					HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.VIEW_MODE_CENTER);
					HyToolBarManager.GetInstance().UpdateTextMenuCheckStatus(HyTextMenuView.VIEW_MODE_CENTER.ToString());
					break;
				case HyCommandType.CMD_SHORT_CAMERA_DOWN:
					HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.VIEW_MODE_CENTER);
					HyToolBarManager.GetInstance().UpdateTextMenuCheckStatus(HyTextMenuView.VIEW_MODE_CENTER.ToString());
					break;
				case HyCommandType.CMD_GL_FILE_OEPN_COMPLETED:
					HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.VIEW_MODE_CENTER);
					HyToolBarManager.GetInstance().UpdateTextMenuCheckStatus(HyTextMenuView.VIEW_MODE_CENTER.ToString());
					break;
				case HyCommandType.CMD_FORM_SETTING_ICONSIZE:
					{
						// The first argument is an icon size index: 0 gives SMALL, 1 gives MEDIUM,
						// 2 gives LARGE. Any other value leaves ToolStripSize unchanged, but
						// ResetToolStripPanel still rebuilds the panel.
						int nIconSize = (int)(arrArgs[0]);

						switch (nIconSize)
						{
							case 0:
								m_TooBarImplement.ToolStripSize = HyToolStripSize.SMALL;
								break;

							case 1:
								m_TooBarImplement.ToolStripSize = HyToolStripSize.MEDIUM;
								break;

							case 2:
								m_TooBarImplement.ToolStripSize = HyToolStripSize.LARGE;
								break;
						}
						m_TooBarImplement.ResetToolStripPanel(this);
					}
					break;

				case HyCommandType.CMD_FORM_SETTING_LOAD:
					{
						// A null arrArgs counts as a load, the same as an explicit true. A load
						// disables print start on both the button and the menu. An explicit false
						// enables both.
						bool eLoad = true;
						if (arrArgs == null)
						{
							eLoad = true;
						}
						else
						{
							eLoad = (bool)(arrArgs[0]);
						}

						HyButton button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_START) as HyButton;
						ToolStripMenuItem textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.PRINT_START.ToString()) as ToolStripMenuItem;
						if (eLoad == true)
						{
							if (button != null)
							{
								button.Enable = false;
							}

							if (textMenu != null)
							{
								textMenu.Enabled = false;
							}
						}
						else
						{
							if (button != null)
							{
								button.Enable = true;
							}

							if (textMenu != null)
							{
								textMenu.Enabled = true;
							}
						}
					}
					break;
				
					case HyCommandType.CMD_VIEW_PRINT_HISTORY:
					{
						// The print history toggle and the file menu check mirror the first
						// argument. The menu key comes from HyTextMenuFile even though the button
						// comes from HyButtonAction.
						bool isShow = (bool)(arrArgs[0]);
						HyButtonToggle button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.VIEW_PRINT_HISTORY) as HyButtonToggle;
						ToolStripMenuItem textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuFile.FILE_PRINT_HISTORY.ToString()) as ToolStripMenuItem;
						if (button != null)
						{
							button.Toggle  = isShow;
						}
						if (textMenu != null)
						{
							textMenu.Checked = isShow;
						}
					}
					break;
				
				case HyCommandType.CMD_MYMINIFACTORY_WEBVIEW:
					{
						// When true, file, edit and camera commands are disabled, along with the
						// view-mode and view-type groups and their menu items. When false, only
						// the view-mode group and the camera commands are turned back on here. The
						// rest is left to HyModeManager.UpdateToolStripState.
						bool enable = (bool)(arrArgs[0]);
						if (enable == true)
						{
							HyButton button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.FILE_OPEN) as HyButton;
							ToolStripMenuItem textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuFile.FILE_OPEN.ToString()) as ToolStripMenuItem;
							if (button != null)
							{
								button.Enable = false;
							}
							if (textMenu != null)
							{
								textMenu.Enabled = button.Enable ;
							}

							button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.FILE_SAVE_MODEL) as HyButton;
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuFile.FILE_SAVE_MODEL.ToString()) as ToolStripMenuItem;
							if (button != null)
							{
								button.Enable = false;
							}
							if (textMenu != null)
							{
								textMenu.Enabled = button.Enable;
							}

							button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_DELETE) as HyButton;
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_DELETE.ToString()) as ToolStripMenuItem;
							if (button != null)
							{
								button.Enable = false;
							}
							if (textMenu != null)
							{
								textMenu.Enabled = button.Enable;
							}

							button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_COPY) as HyButton;
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_COPY.ToString()) as ToolStripMenuItem;
							if (button != null)
							{
								button.Enable = false;
							}
							if (textMenu != null)
							{
								textMenu.Enabled = button.Enable;
							}

							button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_MANIPULATOR) as HyButton;
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_MANIPULATOR.ToString()) as ToolStripMenuItem;
							if (button != null)
							{
								button.Enable = false;
							}
							if (textMenu != null)
							{
								textMenu.Enabled = button.Enable;
							}

							button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.AUTO_POSITION) as HyButton;
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.AUTO_POSITION.ToString()) as ToolStripMenuItem;
							if (button != null)
							{
								button.Enable = false;
							}
							if (textMenu != null)
							{
								textMenu.Enabled = button.Enable;
							}

							button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.VIEW_ACTION_FIT) as HyButton;
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.VIEW_ACTION_FIT.ToString()) as ToolStripMenuItem;
							if (button != null)
							{
								button.Enable = false;
							}
							if (textMenu != null)
							{
								textMenu.Enabled = button.Enable;
							}

							button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_MANUALSUPPORT) as HyButton;
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_MANUALSUPPORT.ToString()) as ToolStripMenuItem;
							if (button != null)
							{
								button.Enable = false;
							}
							if (textMenu != null)
							{
								textMenu.Enabled = button.Enable;
							}

							button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_LAYERCONTROL) as HyButton;
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_LAYERCONTROL.ToString()) as ToolStripMenuItem;
							if (button != null)
							{
								button.Enable = false;
							}
							if (textMenu != null)
							{
								textMenu.Enabled = button.Enable;
							}
							button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_ORIENTONSURFACE) as HyButton;
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_ORIENTONSURFACE.ToString()) as ToolStripMenuItem;
							if (button != null)
							{
								button.Enable = false;
							}
							if (textMenu != null)
							{
								textMenu.Enabled = button.Enable;
							}

							button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_MOVE) as HyButton;
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.CAMERA_MOVE.ToString()) as ToolStripMenuItem;
							if (button != null)
							{
								button.Enable = false;
							}
							if (textMenu != null)
							{
								textMenu.Enabled = button.Enable;
							}

							button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_ROTATE) as HyButton;
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.CAMERA_ROTATE.ToString()) as ToolStripMenuItem;
							if (button != null)
							{
								button.Enable = false;
							}
							if (textMenu != null)
							{
								textMenu.Enabled = button.Enable;
							}

							button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_ZOOM) as HyButton;
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.CAMERA_ZOOM.ToString()) as ToolStripMenuItem;
							if (button != null)
							{
								button.Enable = false;
							}
							if (textMenu != null)
							{
								textMenu.Enabled = button.Enable;
							}

							button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.VIEW_ACTION_FIT) as HyButton;
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.VIEW_ACTION_FIT.ToString()) as ToolStripMenuItem;
							if (button != null)
							{
								button.Enable = false;
							}
							if (textMenu != null)
							{
								textMenu.Enabled = button.Enable;
							}

							button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.AUTO_POSITION) as HyButton;
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.AUTO_POSITION.ToString()) as ToolStripMenuItem;
							if (button != null)
							{
								button.Enable = false;
							}
							if (textMenu != null)
							{
								textMenu.Enabled = button.Enable;
							}

							// The VIEW_MODE_GROUP button stands for the six view direction menu
							// items: center, front, left, rear, right, top and bottom. Each of
							// them copies this button's Enable value.
							button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.VIEW_MODE_GROUP) as HyButton;
							if (button != null)
							{
								button.Enable = false;
							}
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.VIEW_MODE_CENTER.ToString()) as ToolStripMenuItem;
							if (textMenu != null)
							{
								textMenu.Enabled = button.Enable;
							}
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.VIEW_MODE_FRONT.ToString()) as ToolStripMenuItem;
							if (textMenu != null)
							{
								textMenu.Enabled = button.Enable;
							}
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.VIEW_MODE_LEFT.ToString()) as ToolStripMenuItem;
							if (textMenu != null)
							{
								textMenu.Enabled = button.Enable;
							}
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.VIEW_MODE_REAR.ToString()) as ToolStripMenuItem;
							if (textMenu != null)
							{
								textMenu.Enabled = button.Enable;
							}
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.VIEW_MODE_RIGHT.ToString()) as ToolStripMenuItem;
							if (textMenu != null)
							{
								textMenu.Enabled = button.Enable;
							}
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.VIEW_MODE_TOP.ToString()) as ToolStripMenuItem;
							if (textMenu != null)
							{
								textMenu.Enabled = button.Enable;
							}
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.VIEW_MODE_BOTTOM.ToString()) as ToolStripMenuItem;
							if (textMenu != null)
							{
								textMenu.Enabled = button.Enable;
							}
							// VIEW_TYPE_GROUP controls the modeling, point, slice and edge menu
							// items, the same set that _SetViewTypeGroupEnableState updates.
							button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.VIEW_TYPE_GROUP) as HyButton;
							if (button != null)
							{
								button.Enable = false;
							}
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.MODE_MODELING.ToString()) as ToolStripMenuItem;
							if (textMenu != null)
							{
								textMenu.Enabled = button.Enable ;
							}
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.MODE_POINT.ToString()) as ToolStripMenuItem;
							if (textMenu != null)
							{
								textMenu.Enabled = button.Enable;
							}
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.MODE_SLICE.ToString()) as ToolStripMenuItem;
							if (textMenu != null)
							{
								textMenu.Enabled = button.Enable;
							}
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.MODE_EDGE.ToString()) as ToolStripMenuItem;
							if (textMenu != null)
							{
								textMenu.Enabled = button.Enable;
							}
						}
						else
						{
							// Re-enabling restores only the view-mode group and the camera move,
							// rotate and zoom commands directly. File, edit and view-type items
							// are left to UpdateToolStripState below.
							HyButton button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.VIEW_MODE_GROUP) as HyButton;
							if (button != null)
							{
								button.Enable = true;
							}
							ToolStripMenuItem textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.VIEW_MODE_CENTER.ToString()) as ToolStripMenuItem;
							if (textMenu != null)
							{
								textMenu.Enabled = button.Enable;
							}
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.VIEW_MODE_FRONT.ToString()) as ToolStripMenuItem;
							if (textMenu != null)
							{
								textMenu.Enabled = button.Enable;
							}
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.VIEW_MODE_LEFT.ToString()) as ToolStripMenuItem;
							if (textMenu != null)
							{
								textMenu.Enabled = button.Enable;
							}
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.VIEW_MODE_REAR.ToString()) as ToolStripMenuItem;
							if (textMenu != null)
							{
								textMenu.Enabled = button.Enable;
							}
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.VIEW_MODE_RIGHT.ToString()) as ToolStripMenuItem;
							if (textMenu != null)
							{
								textMenu.Enabled = button.Enable;
							}
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.VIEW_MODE_TOP.ToString()) as ToolStripMenuItem;
							if (textMenu != null)
							{
								textMenu.Enabled = button.Enable;
							}
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.VIEW_MODE_BOTTOM.ToString()) as ToolStripMenuItem;
							if (textMenu != null)
							{
								textMenu.Enabled = button.Enable;
							}

							button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_MOVE) as HyButton;
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.CAMERA_MOVE.ToString()) as ToolStripMenuItem;
							if (button != null)
							{
								button.Enable = true;
							}
							if (textMenu != null)
							{
								textMenu.Enabled = button.Enable;
							}

							button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_ROTATE) as HyButton;
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.CAMERA_ROTATE.ToString()) as ToolStripMenuItem;
							if (button != null)
							{
								button.Enable = true;
							}
							if (textMenu != null)
							{
								textMenu.Enabled = button.Enable;
							}

							button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_ZOOM) as HyButton;
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.CAMERA_ZOOM.ToString()) as ToolStripMenuItem;
							if (button != null)
							{
								button.Enable = true;
							}
							if (textMenu != null)
							{
								textMenu.Enabled = button.Enable;
							}
							// HyModeManager re-derives the remaining toolbar state from the
							// current mode. Items disabled in the true branch but not restored
							// above depend on this call.
							HyModeManager.GetInstance().UpdateToolStripState();
						}
					}
					break;

				case HyCommandType.CMD_SLICE_GCODE:
					{
						// The output target is in the first argument. Only a real output path,
						// meaning none of the preview, USB or none targets, disables the view-type
						// group and all four mode menu items while slicing runs.
						string outPath = (string)arrArgs[0];
						if (outPath != HySliceManager.SLICE_WORK_TARGET_PREVIEW
							&& outPath != HySliceManager.SLICE_WORK_TARGET_USB
							&& outPath != HySliceManager.SLICE_WORK_TARGET_NONE)
						{
							HyButton button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.VIEW_TYPE_GROUP) as HyButton;
							if (button != null)
							{
								button.Enable = false;
							}

							ToolStripMenuItem textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.MODE_MODELING.ToString()) as ToolStripMenuItem;
							if (textMenu != null)
							{
								textMenu.Enabled = false;
							}
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.MODE_EDGE.ToString()) as ToolStripMenuItem;
							if (textMenu != null)
							{
								textMenu.Enabled = false;
							}
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.MODE_POINT.ToString()) as ToolStripMenuItem;
							if (textMenu != null)
							{
								textMenu.Enabled = false;
							}
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.MODE_SLICE.ToString()) as ToolStripMenuItem;
							if (textMenu != null)
							{
								textMenu.Enabled = false;
							}
						}
					}
					break;

				case HyCommandType.CMD_MODEL_SLICE_END:
					{
						// The slice-end command carries the target in the third argument, not the
						// first. The same three-target test decides whether the view-type group
						// and mode items are enabled again. This pairs the disable in
						// CMD_SLICE_GCODE with this enable.
						string outPath = (string)arrArgs[2];
						if (outPath != HySliceManager.SLICE_WORK_TARGET_PREVIEW && outPath != HySliceManager.SLICE_WORK_TARGET_USB && outPath != HySliceManager.SLICE_WORK_TARGET_NONE)
						{
							HyButton button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.VIEW_TYPE_GROUP) as HyButton;
							if (button != null)
							{
								button.Enable = true;
							}

							ToolStripMenuItem textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.MODE_MODELING.ToString()) as ToolStripMenuItem;
							if (textMenu != null)
							{
								textMenu.Enabled = true;
							}
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.MODE_EDGE.ToString()) as ToolStripMenuItem;
							if (textMenu != null)
							{
								textMenu.Enabled = true;
							}
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.MODE_POINT.ToString()) as ToolStripMenuItem;
							if (textMenu != null)
							{
								textMenu.Enabled = true;
							}
							textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.MODE_SLICE.ToString()) as ToolStripMenuItem;
							if (textMenu != null)
							{
								textMenu.Enabled = true;
							}
						}
					}
					break;

				case HyCommandType.CMD_POPUP_PRINTOPTIONS:
					{
						// A null arrArgs counts as showing the print options popup. While it is
						// shown, the environment settings menu item is disabled. A false argument
						// enables it again.
						bool isShow = true;
						if (arrArgs == null)
						{
							isShow = true;
						}
						else
						{
							isShow = (bool)(arrArgs[0]);
						}

						ToolStripMenuItem settingOptionMenuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuSet.SET_ENVIRMENT.ToString()) as ToolStripMenuItem;
						if (isShow == true)
						{
							if (settingOptionMenuItem != null)
							{
								settingOptionMenuItem.Enabled = false;
							}
						}
						else
						{
							if (settingOptionMenuItem != null)
							{
								settingOptionMenuItem.Enabled = true;
							}
						}
					}
					break;

				case HyCommandType.CMD_COMM_MIRETO_PLUGIN:
					{
						// On plug-in, the connection button is enabled and its icon redrawn. The
						// text menu switches to USB_PLUGIN whether or not the button exists.
						HyButton button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.STATE_COM_CONNECTION) as HyButton;
						if (button != null)
						{
							button.Enable = true;
							m_TooBarImplement.UpdateIcon(button);
							HyToolBarManager.GetInstance().UpdateTextMenu(HyMenuMode.USB_PLUGIN);
						}
						HyToolBarManager.GetInstance().UpdateTextMenu(HyMenuMode.USB_PLUGIN);
					}
					break;

				case HyCommandType.CMD_COMM_MIRETO_UNPLUGIN:
					{
						// On unplug, the connection button is disabled and the pause button hidden
						// only if the connection button is found. The stop button is hidden either
						// way, and the menu always switches to USB_UNPLUGGED.
						HyButton button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.STATE_COM_CONNECTION) as HyButton;
						if (button != null)
						{
							button.Enable = false;
							m_TooBarImplement.UpdateIcon(button);
							HyToolBarManager.GetInstance().UpdateTextMenu(HyMenuMode.USB_UNPLUGGED);
							button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_PAUSE) as HyButton;
							if (button != null)
							{
								button.Visible = false;
								button.Enable = false;
							}
						}
						button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_STOP) as HyButton;
						if (button != null)
						{
							button.Visible = false;
							button.Enable = false;
						}
						HyToolBarManager.GetInstance().UpdateTextMenu(HyMenuMode.USB_UNPLUGGED);
					}
					break;

				case HyCommandType.CMD_COMM_PRINTING_STARTED:
					{
						// When printing starts, the start button's label is taken from its current
						// ButtonAction through the language manager. The print-start menu item
						// gets the same text.
						HyButton startButton = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_START) as HyButton;
						ToolStripMenuItem startTextMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.PRINT_START.ToString()) as ToolStripMenuItem;
						if (startButton != null && (startButton is HyButtonEx) == true)
						{
							(startButton as HyButtonEx).Text = HyLanguageManager.GetInstance().GetText(startButton.ButtonAction.ToString());
						}

						if (startTextMenu != null)
						{
							startTextMenu.Text = HyLanguageManager.GetInstance().GetText(startButton.ButtonAction.ToString());
						}

						HyButton pauseButton = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_PAUSE) as HyButton;
						ToolStripMenuItem pauseTextMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.PRINT_PAUSE.ToString()) as ToolStripMenuItem;
						if (pauseButton != null)
						{
							// Pause and stop are both made visible and enabled, and their menu
							// items copy each button's Enable value.
							pauseButton.Visible = true;
							pauseButton.Enable = true;
						}
						if (pauseTextMenu != null)
						{
							pauseTextMenu.Enabled = pauseButton.Enable;
						}

						HyButton stopButton = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_STOP) as HyButton;
						ToolStripMenuItem stopTextMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.PRINT_STOP.ToString()) as ToolStripMenuItem;
						if (stopButton != null)
						{
							stopButton.Visible = true;
							stopButton.Enable = true;
						}
						if (stopTextMenu != null)
						{
							stopTextMenu.Enabled = stopButton.Enable;
						}

						HyButton stateButton = HyToolBarManager.GetInstance().FindButton(HyButtonAction.STATE_COM_CONNECTION) as HyButton;
						if (stateButton != null)
						{
							// The connection button is made non-pickable while printing. Firmware
							// update and image open are disabled, and print status is checked.
							stateButton.Pickable = false;
						}
						ToolStripMenuItem textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuSet.SET_UPDATE_FW.ToString()) as ToolStripMenuItem;
						if (textMenu != null)
						{
							textMenu.Enabled = false;
						}
						textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuFile.FILE_OPEN_IMAGE.ToString()) as ToolStripMenuItem;
						if (textMenu != null)
						{
							textMenu.Enabled = false;
						}
						textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.PRINT_STATUS.ToString()) as ToolStripMenuItem;
						if (textMenu != null)
						{
							textMenu.Checked = true;
						}

						// UpdateContent runs after the pause and stop buttons become visible, so
						// the toolbar layout reflects the buttons that are now shown.
						m_TooBarImplement.UpdateContent();
					}
					break;

				case HyCommandType.CMD_COMM_PRINTING_PAUSED:
					{
						// While paused, pause is disabled and stop stays enabled. Firmware update
						// and image open remain disabled.
						HyButton pauseButton = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_PAUSE) as HyButton;
						ToolStripMenuItem pauseTextMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.PRINT_PAUSE.ToString()) as ToolStripMenuItem;
						if (pauseButton != null)
						{
							pauseButton.Enable = false;
						}
						if (pauseTextMenu != null)
						{
							pauseTextMenu.Enabled = pauseButton.Enable;
						}

						HyButton stopButton = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_STOP) as HyButton;
						ToolStripMenuItem stopTextMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.PRINT_STOP.ToString()) as ToolStripMenuItem;
						if (stopButton != null)
						{
							stopButton.Enable = true;
						}
						if (stopTextMenu != null)
						{
							stopTextMenu.Enabled = stopButton.Enable;
						}

						ToolStripMenuItem textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuSet.SET_UPDATE_FW.ToString()) as ToolStripMenuItem;
						if (textMenu != null)
						{
							textMenu.Enabled = false;
						}
						textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuFile.FILE_OPEN_IMAGE.ToString()) as ToolStripMenuItem;
						if (textMenu != null)
						{
							textMenu.Enabled = false;
						}
					}
					break;

				case HyCommandType.CMD_COMM_PRINTING_RESUMED:
					{
						// The monitoring case can switch the pause button's action to
						// PRINT_RESUME, so a lookup by PRINT_PAUSE may fail. The fallback finds it
						// under PRINT_RESUME, and the block below turns it back into a pause
						// button with a refreshed icon.
						HyButton button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_PAUSE) as HyButton;
						if (button == null)
						{
							button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_RESUME) as HyButton;
						}
						ToolStripMenuItem textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.PRINT_PAUSE.ToString()) as ToolStripMenuItem;
						if (button != null)
						{
							button.ButtonAction = HyButtonAction.PRINT_PAUSE;
							button.Enable = true;
							m_TooBarImplement.UpdateIcon(button);
						}
						if (textMenu != null)
						{
							// The pause menu item gets back its localized pause label, undoing the
							// resume label that the monitoring case sets.
							textMenu.Text = HyLanguageManager.GetInstance().GetText(HyButtonAction.PRINT_PAUSE.ToString());
							textMenu.Enabled = button.Enable;
						}

						button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_STOP) as HyButton;
						textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.PRINT_STOP.ToString()) as ToolStripMenuItem;
						if (button != null)
						{
							button.Enable = true;
						}
						if (textMenu != null)
						{
							textMenu.Enabled = button.Enable;
						}

						textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuSet.SET_UPDATE_FW.ToString()) as ToolStripMenuItem;
						if (textMenu != null)
						{
							textMenu.Enabled = false;
						}
						textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuFile.FILE_OPEN_IMAGE.ToString()) as ToolStripMenuItem;
						if (textMenu != null)
						{
							textMenu.Enabled = false;
						}
					}
					break;

				case HyCommandType.CMD_COMM_PRINTING_STOPPED:
					{
						// When printing stops, start is enabled again, pause and stop are hidden,
						// and the connection button becomes pickable. Firmware update and image
						// open are enabled, print status is unchecked, the modeling icon is
						// restored and the content is updated.
						HyButton button = null;
						ToolStripMenuItem textMenu = null;

						button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_START) as HyButton;
						textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.PRINT_START.ToString()) as ToolStripMenuItem;
						if (button != null)
						{
							button.Enable = true;

							if (button is HyButtonEx)
							{
								(button as HyButtonEx).Text = HyLanguageManager.GetInstance().GetText(button.ButtonAction.ToString());
							}
						}
						if (textMenu != null)
						{
							textMenu.Enabled = button.Enable;
							// The start menu label is looked up by the menu item's Name, while the
							// button label is looked up by the button's ButtonAction.
							textMenu.Text = HyLanguageManager.GetInstance().GetText(textMenu.Name.ToString());
						}
						button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_PAUSE) as HyButton;
						textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.PRINT_PAUSE.ToString()) as ToolStripMenuItem;
						if (button != null)
						{
							button.Visible = false;
							button.Enable = false;
						}
						if (textMenu != null)
						{
							textMenu.Enabled = button.Enable;
						}

						button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_STOP) as HyButton;
						textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.PRINT_STOP.ToString()) as ToolStripMenuItem;
						if (button != null)
						{
							button.Visible = false;
							button.Enable = false;
						}
						if (textMenu != null)
						{
							textMenu.Enabled = button.Enable;
						}

						button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.STATE_COM_CONNECTION) as HyButton;
						if (button != null)
						{
							button.Pickable = true;
						}

						textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuSet.SET_UPDATE_FW.ToString()) as ToolStripMenuItem;
						if (textMenu != null)
						{
							textMenu.Enabled = true;
						}

						textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuFile.FILE_OPEN_IMAGE.ToString()) as ToolStripMenuItem;
						if (textMenu != null)
						{
							textMenu.Enabled = true;
						}

						textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.PRINT_STATUS.ToString()) as ToolStripMenuItem;
						if (textMenu != null)
						{
							textMenu.Checked = false;
						}

						HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.MODE_MODELING);

						m_TooBarImplement.UpdateContent();
					}
					break;

				case HyCommandType.CMD_COMM_PRINTING_COMPLETED:
					{
						HyButton button = null;
						ToolStripMenuItem textMenu = null;

						// Completion restores the same items as a stop, with three differences.
						// The start label comes from the PRINT_START constant. The menu items are
						// set directly instead of copying a button. Print status stays checked and
						// no UpdateContent follows.
						button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_START) as HyButton;
						textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.PRINT_START.ToString()) as ToolStripMenuItem;
						if (button != null)
						{
							button.Enable = true;
							if (button is HyButtonEx)
							{
								(button as HyButtonEx).Text = HyLanguageManager.GetInstance().GetText(HyButtonAction.PRINT_START.ToString());
							}
						}
						if (textMenu != null)
						{
							textMenu.Enabled = true;
							textMenu.Text = HyLanguageManager.GetInstance().GetText(textMenu.Name.ToString());
						}

						button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_PAUSE) as HyButton;
						textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.PRINT_PAUSE.ToString()) as ToolStripMenuItem;
						if (button != null)
						{
							button.Visible = false;
							button.Enable = false;
						}
						if (textMenu != null)
						{
							textMenu.Enabled = false;
						}

						button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_STOP) as HyButton;
						textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.PRINT_STOP.ToString()) as ToolStripMenuItem;
						if (button != null)
						{
							button.Visible = false;
							button.Enable = false;
						}
						if (textMenu != null)
						{
							textMenu.Enabled = false;
						}

						button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.STATE_COM_CONNECTION) as HyButton;
						if (button != null)
						{
							button.Pickable = true;
						}

						textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuSet.SET_UPDATE_FW.ToString()) as ToolStripMenuItem;
						if (textMenu != null)
						{
							textMenu.Enabled = true;
						}

						textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuFile.FILE_OPEN_IMAGE.ToString()) as ToolStripMenuItem;
						if (textMenu != null)
						{
							textMenu.Enabled = true;
						}

						HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.MODE_MODELING);
					}
					break;

				case HyCommandType.CMD_COMM_STATE_UPDATE:
					{
						// The button is converted with a direct cast, not with as. A button of
						// another type throws InvalidCastException, while a missing button gives
						// null and is skipped. The first argument must be a boxed HyComStatusType.
						HyStatusButton button = (HyStatusButton)(HyToolBarManager.GetInstance().FindButton(HyButtonAction.STATE_COM_CONNECTION));
						if (button != null)
						{
							button.SerialState = (HyComStatusType)arrArgs[0];
						}

					}
					break;

				case HyCommandType.CMD_PRINT_STATUS_UPDATE:
					{
						// The print status menu check follows the boolean in the first argument.
						bool isShow = (bool)(arrArgs[0]);
						ToolStripMenuItem textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.PRINT_STATUS.ToString()) as ToolStripMenuItem;
						if (isShow == true)
						{
							textMenu.Checked = true;
						}
						else
						{
							textMenu.Checked = false;
						}
					}
					break;
				
				case HyCommandType.CMD_TEMPERATURE_GRAPHIC_UPDATE:
					{
						bool isShow = (bool)(arrArgs[0]);
						// The temperature graph menu check follows the boolean in the first
						// argument, in the same way as print status above.
						ToolStripMenuItem textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.PRINT_TEMPERATURE.ToString()) as ToolStripMenuItem;
						if (isShow == true)
						{
							textMenu.Checked = true;
						}
						else
						{
							textMenu.Checked = false;
						}
					}
					break;

				case HyCommandType.CMD_DEVICE_CHANGED:
				case HyCommandType.CMD_UPDATE_BEDSIZE:
				{
						// A device change and a bed size update are handled the same way. The
						// start button, when it is a HyDeviceButton, refreshes its device name and
						// then its icon.
						HyDeviceButton buttonEx = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_START) as HyDeviceButton;
						if (buttonEx != null)
						{
							buttonEx.UpdateDeviceName();
							HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.PRINT_START);
						}
					}
					break;

				case HyCommandType.CMD_BUG_REPORT_STATE:
					{
						// The first argument shows or hides the help menu's software problem
						// report item.
						bool isVisible = (bool)(arrArgs[0]);
						ToolStripMenuItem textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuHelp.HELP_REPORT_SW_PROBLEM.ToString()) as ToolStripMenuItem;
						if (textMenu != null)
						{
							textMenu.Visible = isVisible;
						}
					}
					break;

				case HyCommandType.CMD_COMM_MONITORING:
				{
					// Monitoring data decides the state of the pause or resume button. The button
					// is looked up under either action, because its action switches between the
					// two, and the case ends when neither is found.
					_Printer_MonitoringData eData = (_Printer_MonitoringData)(arrArgs[0]);
					HyButton buttonEx = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_PAUSE) as HyButton;

					if (buttonEx == null)
					{
						buttonEx = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_RESUME) as HyButton;
					}

					if (buttonEx == null)
						break;

					ToolStripMenuItem textMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.PRINT_PAUSE.ToString()) as ToolStripMenuItem;

					// During HEATING or AUTO_TILTING, the button and menu are disabled, the
					// content is updated and the case ends, so the paused handling below is
					// skipped.
					if ((eData.m_Status == _Printer_Status.HEATING || eData.m_Status == _Printer_Status.AUTO_TILTING))
					{
						if (buttonEx != null && buttonEx.Enable == true)
						{
							buttonEx.Enable = false;
						}

						if (textMenu != null && textMenu.Enabled == true)
						{
							textMenu.Enabled = false;
						}
						m_TooBarImplement.UpdateContent();
						break;
					}
					else
					{
						// Outside heating and tilting, a disabled button or menu item is enabled
						// again unless the printer reports PAUSED. PAUSED is handled in the block
						// that follows.
						if (buttonEx != null && buttonEx.Enable == false)
						{
							if (eData.m_Status != _Printer_Status.PAUSED)
							{
								buttonEx.Enable = true;
							}
						}

						if (textMenu != null && textMenu.Enabled == false)
						{
							if (eData.m_Status != _Printer_Status.PAUSED)
							{
								textMenu.Enabled = true;
							}
						}
					}

					// On PAUSED, the button becomes a resume button, enabled, with a new icon, and
					// the menu shows the resume label. Example: status PAUSED with the button
					// found as PRINT_PAUSE switches it to PRINT_RESUME. CMD_COMM_PRINTING_RESUMED
					// switches it back.
					if (buttonEx != null && eData.m_Status == _Printer_Status.PAUSED)
					{
						buttonEx.ButtonAction = HyButtonAction.PRINT_RESUME;
						buttonEx.Enable = true;
						m_TooBarImplement.UpdateIcon(buttonEx);
					}
					if (textMenu != null && eData.m_Status == _Printer_Status.PAUSED)
					{
						textMenu.Text = HyLanguageManager.GetInstance().GetText(HyButtonAction.PRINT_RESUME.ToString());
						textMenu.Enabled = true;
					}

				}
				break;

				// Opening the firmware form changes nothing in the toolbar, but the command still
				// passes through the history check below.
				case HyCommandType.CMD_FW_FORM_OPEN:
					break;
			}

			// After every command, including those that left the switch early, any history or
			// reset command refreshes the undo and redo icons with the current counts.
			if (HyHistoryManager.GetInstance().IsHistoryCommand(eCommand) == true || HyHistoryManager.GetInstance().IsResetCommand(eCommand) == true)
			{
				HyToolBarManager.GetInstance().UpdateHistoryIcon(HyHistoryManager.GetInstance().UndoCount, HyHistoryManager.GetInstance().RedoCount);
			}
		}
		#endregion

		////////////////////////////////////////////////////////////////////////////////////////
		public void UpdateLanguage(HyLanguageType eLanguage)
		{
			// Language changes go to the toolbar manager singleton, not to m_TooBarImplement.
			HyToolBarManager.GetInstance().UpdateLanguage(eLanguage);
		}

		////////////////////////////////////////////////////////////////////////////////////////
		public void RefreshStatus()
		{
			// RefreshStatus refreshes through the manager singleton, while OnPaint refreshes
			// through m_TooBarImplement.
			HyToolBarManager.GetInstance().RefreshContent();
		}

		////////////////////////////////////////////////////////////////////////////////////////
		public void RegisterEditor()
		{
			// The key is the constant HY_EDITOR_NAME, so only one HyToolStrip can be registered
			// under it at a time.
			HyFormEditorManager.GetInstance().RegisterEditor(HY_EDITOR_NAME, this);
		}

		////////////////////////////////////////////////////////////////////////////////////////
		public void UnRegisterEditor()
		{
			// Unregistering uses the same constant key as RegisterEditor, so the two must stay
			// identical for the entry to be removed.
			HyFormEditorManager.GetInstance().UnregisterEditor(HY_EDITOR_NAME);
		}

		////////////////////////////////////////////////////////////////////////////////////////
		public void UpdateTheme(HyMiretoConstant.HyThemeType eTheme)
		{
			// Theme changes go to the toolbar manager singleton.
			HyToolBarManager.GetInstance().UpdateTheme(eTheme);
		}

		////////////////////////////////////////////////////////////////////////////////////////
		protected override void Dispose(bool disposing)
		{
			// The components container is disposed only on an explicit dispose and only when it
			// was created. The base class then releases the control itself.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		////////////////////////////////////////////////////////////////////////////////////////
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// HyToolStrip
			// 
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "HyToolStrip";
			this.Size = new System.Drawing.Size(150, 75);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
			this.MouseEnter += new System.EventHandler(this.OnMouseEnter);
			this.MouseLeave += new System.EventHandler(this.OnMouseLeave);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
			this.Resize += new System.EventHandler(this.OnResize);
			this.ResumeLayout(false);
		}
	}
}
