/*
 * Holds one lazily created, shared object that passes toolbar work on to whichever
 * IToolBarInterface was handed to SetToolBarImplement. The work covers finding buttons and text
 * menu items, updating icons, menus, recent files, language and theme, and handling touch events.
 * Every forwarding method except OnPrepertyChanged reads the implement without a null check, so
 * SetToolBarImplement must run before any of them is called. Property changes that arrive earlier
 * are the only calls that are tolerated.
 */
using System;
using System.ComponentModel;

using Cubicreator.Engine3D.Model3D;

using HyThemeType = Velvovik.WinFormsUI.Profile.HyMiretoConstant.HyThemeType;

namespace Cubicreator.UICore
{
    /// <summary>
    /// Singleton front of the toolbar: the nodes report to it and the program reaches the
    /// toolbar implement (buttons, text menu) through it.
    /// </summary>
    public class HyToolBarManager
    {
        private static HyToolBarManager m_Instance;
        private IToolBarInterface m_ToolBarImplement;

        private HyToolBarManager() { }

        public static HyToolBarManager GetInstance()
        {
            // The first call builds the instance. Every later call returns that same object, so
            // all callers share one implement.
            if (m_Instance == null)
            {
                m_Instance = new HyToolBarManager();
            }
            return m_Instance;
        }

        public void SetToolBarImplement(IToolBarInterface oImplement) { m_ToolBarImplement = oImplement; }
        public IToolBarInterface GetToolBarImplement() { return m_ToolBarImplement; }

        internal HyToolStripSize ToolStripSize
        {
            // The implement must be a HyToolBarImplement_2D here; any other IToolBarInterface
            // makes the cast throw InvalidCastException.
            get { return ((HyToolBarImplement_2D)m_ToolBarImplement).ToolStripSize; }
        }

        public HyObject FindButton(HyButtonAction eButtonAction) { return m_ToolBarImplement.FindButton(eButtonAction); }
        public Component FindTextMenuItem(string strControlEnumType) { return m_ToolBarImplement.FindTextMenuItem(strControlEnumType); }
        public void UpdateIcon(HyButtonAction eButtonAction) { m_ToolBarImplement.UpdateIcon(eButtonAction); }
        public void UpdateHistoryIcon(int nUndoCount, int nRedoCount) { m_ToolBarImplement.UpdateHistoryIcon(nUndoCount, nRedoCount); }
        public void UpdateIconByDrawMode(Hy3DDrawMode DrawMode) { m_ToolBarImplement.UpdateIconByDrawMode(DrawMode); }
        public void UpdateCameraIcon() { m_ToolBarImplement.UpdateCameraIcon(); }
        public void UpdateTextMenu(HyMenuMode eMenuMode) { m_ToolBarImplement.UpdateTextMenu(eMenuMode); }
        public void UpdateTextMenuCheckStatus(string strControlEnumType) { m_ToolBarImplement.UpdateTextMenuCheckStatus(strControlEnumType); }
        public void UpdateRecentFiles(string strAddedFile) { m_ToolBarImplement.UpdateRecentFiles(strAddedFile); }
        public void UpdateLanguage(HyLanguageType eLanguage) { m_ToolBarImplement.UpdateLanguage(eLanguage); }
        public void UpdateTheme(HyThemeType eTheme) { m_ToolBarImplement.UpdateTheme(eTheme); }
        public void RefreshContent() { m_ToolBarImplement.RefreshContent(); }

        public bool OnTouchEventSync(HyTouchState eState, int nPosX, int nPosY)
        {
            // The result is whatever the implement reports for the touch at (nPosX, nPosY) in
            // state eState.
            return m_ToolBarImplement.DoTouchEventSync(eState, nPosX, nPosY);
        }

        /// <summary>
        /// Nodes report property changes here; the nodes built before the implement is set
        /// (the toolbar content itself) have nothing to redraw yet.
        /// </summary>
        public void OnPrepertyChanged(object sender, string name, Type oType, object oValue, bool bDirty)
        {
            // A change reported before the implement is set is simply dropped; nothing is stored
            // for later.
            if (m_ToolBarImplement != null)
            {
                m_ToolBarImplement.DoPrepertyChanged(sender, name, oType, oValue, bDirty);
            }
        }
    }
}
