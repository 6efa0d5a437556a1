/*
 * Translates keyboard events into application commands sent through HyCommandManager, or straight
 * to undo and redo in HyHistoryManager. Only key-down events with exactly Control or no modifier
 * map individual keys. A key-down with Shift alone turns view shift on, and the key-up of the
 * Shift key turns it off. The return value says whether the key was taken; it starts true and is
 * cleared only for unmapped keys and other modifier combinations.
 */
using System.Windows.Forms;

namespace Cubicreator.UICore
{
    /// <summary>
    /// One shared instance, created on the first GetInstance call; the constructor is private.
    /// </summary>
    public class HyShortcutManager
    {
        private static HyShortcutManager m_Instance;

        public static HyShortcutManager GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new HyShortcutManager();
            }

            return m_Instance;
        }

        private HyShortcutManager()
        {
        }

        public enum KeyEventType
        {
            KeyDown,
            KeyPress,
            KeyUp
        }

        /// <summary>
        /// Modifiers must match exactly, so Control together with Shift or Alt falls to the last
        /// branch and returns false. Key-press and key-up events return true whether or not they
        /// act.
        /// </summary>
        public bool ExecuteKeyCode(Keys modifiers, Keys keyCode, KeyEventType keyEventType)
        {
            bool bProcessed = true;

            if (keyEventType == KeyEventType.KeyDown)
            {
                if (modifiers == Keys.Control)
                {
                    switch (keyCode)
                    {
                        case Keys.A:
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SHORT_SELECT_ALL);
                            break;
                        case Keys.C:
                            // Copy, redo, undo and delete first check the matching toolbar button
                            // and do nothing when it is disabled, while still reporting the key as
                            // handled; select all, print and paste are not checked.
                            HyButton oCopyBtn = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_COPY) as HyButton;
                            if (oCopyBtn.Enable == false)
                                break;
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SHORT_COPY);
                            break;
                        case Keys.P:
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SHORT_PRINT);
                            break;
                        case Keys.V:
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SHORT_PASTE);
                            break;
                        case Keys.Y:
                            HyButton oRedoBtn = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_REDO) as HyButton;
                            if (oRedoBtn.Enable == false)
                                break;
                            HyHistoryManager.GetInstance().DoRedo();
                            break;
                        case Keys.Z:
                            HyButton oUndoBtn = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_UNDO) as HyButton;
                            if (oUndoBtn.Enable == false)
                                break;
                            HyHistoryManager.GetInstance().DoUndo();
                            break;
                        default:
                            bProcessed = false;
                            break;
                    }
                } 
                else if (modifiers == Keys.None)
                {
                    switch (keyCode)
                    {
                        // Backspace and Delete send the same delete command, guarded by the delete
                        // button.
                        case Keys.Back:
                        case Keys.Delete:
                            HyButton oDeleteBtn = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_DELETE) as HyButton;
                            if (oDeleteBtn.Enable == false)
                                break;
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_DELETE);
                            break;
                        case Keys.Escape:
                            // HyModeManager.UpdateMode uses this command to clear the
                            // orient-on-surface check and re-enable Print Start.
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_CANCEL);
                            break;
                        // Arrow keys and the matching numeric keypad digits move the camera; plus
                        // and minus on the main keyboard or the keypad zoom.
                        case Keys.Left:
                        case Keys.NumPad4:
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SHORT_CAMERA_LEFT);
                            break;
                        case Keys.Right:
                        case Keys.NumPad6:
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SHORT_CAMERA_RIGHT);
                            break;
                        case Keys.Up:
                        case Keys.NumPad8:
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SHORT_CAMERA_UP);
                            break;
                        case Keys.Down:
                        case Keys.NumPad2:
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SHORT_CAMERA_DOWN);
                            break;
                        case Keys.Add:
                        case Keys.Oemplus:
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SHORT_CAMERA_ZOOM_IN);
                            break;
                        case Keys.Subtract:
                        case Keys.OemMinus:
                            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SHORT_CAMERA_ZOOM_OUT);
                            break;
                        default:
                            bProcessed = false;
                            break;
                    }
                }
                else if (modifiers == Keys.Shift)
                {
                    // Every key pressed with Shift alone, including the Shift key itself, reports
                    // shift as held; the key code is not examined.
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GL_VIEW_SHIFT, true);
                }
                else
                {
                    bProcessed = false;
                }
            }
            else
            {
                if (keyEventType == KeyEventType.KeyUp)
                {
                    // Only releasing the Shift key itself clears the shift state; releasing
                    // another key while Shift is held sends nothing.
                    if (keyCode == Keys.ShiftKey)
                    {
                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GL_VIEW_SHIFT, false);
                    }
                }
            }

            return bProcessed;
        }
    }
}
