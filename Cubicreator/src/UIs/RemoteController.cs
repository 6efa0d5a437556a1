using System;
using System.Diagnostics;
using System.Windows.Forms;
using Cubicreator.ThirdParty.Platform;
using Cubicreator.UICore;

namespace Cubicreator.UIs
{
    /// <summary>
    /// Commands a second copy sends to the running one (WM_COPYDATA's wParam; see
    /// CubiCreatorMainWindow.ProcessCommand).
    /// </summary>
    public enum RemoteMessage
    {
        SEND_OPEN_FILE = 1,
    }

    /// <summary>
    /// Single-instance check and hand-over to the running copy of the program.
    /// </summary>
    public static class RemoteController
    {
        private const int WM_COPYDATA = 0x004A;
        private const int WM_GLVIEW_INVALIDATE = 0x0401;    // WM_USER + 1

        // Another process of this program (same process name, e.g. "Cubicreator" also under Mono).
        private static Process FindAnotherCubicreator()
        {
            Process current = Process.GetCurrentProcess();
            foreach (Process process in Process.GetProcessesByName(current.ProcessName))
            {
                if (process.Id != current.Id)
                    return process;
            }
            return null;
        }

        public static bool IsRunningAnotherCubicreator()
        {
            return FindAnotherCubicreator() != null;
        }

        // Sends the command and its text to the running copy's main window.
        public static void ControlRemote(RemoteMessage eMessage, string strData)
        {
            Process process = FindAnotherCubicreator();
            if (process == null || process.MainWindowHandle == IntPtr.Zero)
                return;

            WinApi.COPYDATASTRUCT cds = new WinApi.COPYDATASTRUCT();
            cds.dwData = (IntPtr)eMessage;
            cds.cbData = (strData.Length + 1) * 2;
            cds.lpData = strData;
            WinApi.SendMessage(process.MainWindowHandle, WM_COPYDATA, (IntPtr)eMessage, cds);
        }

        // Posts WM_USER+1 with the task id to the main window, which then runs its task list.
        public static void PostProcessTask(int nWParam, int nLParam)
        {
            Control mainWindow = HyFormEditorManager.GetInstance().GetEditor("frmCubiCreatorMainWindow") as Control;
            if (mainWindow != null)
            {
                WinApi.PostMessage(mainWindow.Handle, WM_GLVIEW_INVALIDATE, (IntPtr)nWParam, (IntPtr)nLParam);
            }
        }
    }
}
