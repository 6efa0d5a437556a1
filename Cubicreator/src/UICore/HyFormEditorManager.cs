/*
 * Keeps one process-wide registry of form editors keyed by name, and passes status, language and
 * theme changes on to every registered editor. GetInstance creates the instance lazily on first
 * call. UpdateStatus also hands each command to HyModeManager, but only after SetContext has
 * stored a Hy3DControl. Registration, removal, status and language updates lock on the manager
 * instance through MethodImplOptions.Synchronized.
 */
using Cubicreator.Engine3D;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Cubicreator.UICore
{
    public class HyFormEditorManager
    {
        protected Dictionary<string, IHyFormEditor> m_DicEditors;

        private Hy3DControl m_Ctrl3D;

        private static HyFormEditorManager m_Instance = null;

        private HyFormEditorManager()
        {
            this.m_DicEditors = new Dictionary<string, IHyFormEditor>();
        }

        public static HyFormEditorManager GetInstance()
        {
            if (HyFormEditorManager.m_Instance == null)
            {
                HyFormEditorManager.m_Instance = new HyFormEditorManager();
            }
            return HyFormEditorManager.m_Instance;
        }

        public void SetContext(object context)
        {
            // Null, or any object that is not a Hy3DControl, clears the stored control and turns
            // off mode forwarding in UpdateStatus.
            this.m_Ctrl3D = (context as Hy3DControl);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void RegisterEditor(string name, IHyFormEditor editor)
        {
            // A name already present is ignored, and the first editor stays registered.
            if (!m_DicEditors.ContainsKey(name))
            {
                m_DicEditors.Add(name, editor);
                return;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void UnregisterEditor(string name)
        {
            // Removing a name that is not registered does nothing.
            m_DicEditors.Remove(name);
        }

        public IHyFormEditor GetEditor(string name)
        {
            // Returns null for an unregistered name instead of throwing.
            if (Enumerable.Contains(this.m_DicEditors.Keys, name))
            {
                return this.m_DicEditors[name];
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void UpdateStatus(object sender, HyCommandType eCommand, object[] arrArgs)
        {
            // A copy is walked: an editor may register itself from a handler (Mono raises Shown inside Show).
            foreach (IHyFormEditor current in this.m_DicEditors.Values.ToList())
            {
                current.UpdateStatus(sender, eCommand, arrArgs);
            }
            // Editors are updated before the mode manager sees the command.
            if (this.m_Ctrl3D != null)
            {
                HyModeManager.GetInstance().UpdateMode(this.m_Ctrl3D, eCommand, arrArgs);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void UpdateLanguage(HyLanguageType eLanguage)
        {
            foreach (IHyFormEditor current in this.m_DicEditors.Values)
            {
                current.UpdateLanguage(eLanguage);
            }
        }

        public void UpdateTheme(Velvovik.WinFormsUI.Profile.HyMiretoConstant.HyThemeType eTheme)
        {
            foreach (IHyFormEditor current in this.m_DicEditors.Values)
            {
                current.UpdateTheme(eTheme);
            }
        }

        public void Init()
        {
        }
    }
}
