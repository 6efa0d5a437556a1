using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Cubicreator.ThirdParty.Platform
{
    public enum ShowWindowEnum
    {
        Show = 5,
    }

    /// <summary>
    /// Windows API wrapper. The INI files are read and written here in managed code, with the rules
    /// of GetPrivateProfileString/WritePrivateProfileString, so they work where kernel32 is absent.
    /// The window and power calls go on quietly (with a neutral result) where user32/kernel32 are absent.
    /// </summary>
    public static class WinApi
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpData;
        }

        #region INI

        private static readonly object m_IniLock = new object();

        /// <summary>
        /// The value of the key in the section ("" when the file, section or key is absent).
        /// Section and key names ignore case; surrounding quotes of the value are removed.
        /// </summary>
        public static string GetIni(string strFile, string strSection, string strKey)
        {
            lock (m_IniLock)
            {
                if (File.Exists(strFile) == false)
                    return string.Empty;

                List<string> lines = new List<string>(File.ReadAllLines(strFile));
                int nSectionEnd;
                int nLine = FindIniKey(lines, strSection, strKey, out nSectionEnd);
                if (nLine < 0)
                    return string.Empty;

                string strValue = lines[nLine].Substring(lines[nLine].IndexOf('=') + 1).Trim();
                if (strValue.Length > 1 && (strValue[0] == '"' || strValue[0] == '\'') && strValue[strValue.Length - 1] == strValue[0])
                    strValue = strValue.Substring(1, strValue.Length - 2);
                return strValue;
            }
        }

        /// <summary>
        /// Writes key=value into the section, adding the key at the end of the section or a new
        /// section at the end of the file (the file is created).
        /// </summary>
        public static void SetIni(string strFile, string strSection, string strKey, string strValue)
        {
            lock (m_IniLock)
            {
                try
                {
                    List<string> lines = File.Exists(strFile) ? new List<string>(File.ReadAllLines(strFile)) : new List<string>();
                    int nSectionEnd;
                    int nLine = FindIniKey(lines, strSection, strKey, out nSectionEnd);
                    string strLine = strKey + "=" + strValue;
                    if (nLine >= 0)
                        lines[nLine] = strLine;
                    else if (nSectionEnd >= 0)
                        lines.Insert(nSectionEnd, strLine);
                    else
                        lines.AddRange(new string[] { "[" + strSection + "]", strLine });

                    File.WriteAllLines(strFile, lines);
                }
                catch (Exception)
                {
                    // Like WritePrivateProfileString, a write that fails (no file name, missing
                    // folder, no access) only leaves the file as it was.
                }
            }
        }

        // Line of the key in the first such section (-1 if none); nSectionEnd is the line after the
        // section's last entry (-1 without the section).
        private static int FindIniKey(List<string> lines, string strSection, string strKey, out int nSectionEnd)
        {
            nSectionEnd = -1;
            bool bInSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string strLine = lines[i].Trim();
                if (strLine.StartsWith("[") && strLine.IndexOf(']') > 0)
                {
                    if (bInSection)
                        break;
                    bInSection = string.Equals(strLine.Substring(1, strLine.IndexOf(']') - 1).Trim(), strSection, StringComparison.OrdinalIgnoreCase);
                    if (bInSection)
                        nSectionEnd = i + 1;
                    continue;
                }
                if (bInSection == false || strLine.Length == 0)
                    continue;

                nSectionEnd = i + 1;
                int nEqual = strLine.IndexOf('=');
                if (nEqual > 0 && strLine[0] != ';' && string.Equals(strLine.Substring(0, nEqual).Trim(), strKey, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }

        #endregion

        #region Platform

        public static bool Is64Bit()
        {
            return IntPtr.Size == 8;
        }

        private const uint ES_CONTINUOUS = 0x80000000;
        private const uint ES_SYSTEM_REQUIRED = 0x00000001;
        private const uint ES_DISPLAY_REQUIRED = 0x00000002;

        // Keeps the display and the system on (e.g. while printing).
        public static void PreventScreenAndSleep()
        {
            Native(() => NativeMethods.SetThreadExecutionState(ES_CONTINUOUS | ES_SYSTEM_REQUIRED | ES_DISPLAY_REQUIRED), 0u);
        }

        public static void AllowMonitorPowerdown()
        {
            Native(() => NativeMethods.SetThreadExecutionState(ES_CONTINUOUS), 0u);
        }

        public static IntPtr GetForegroundWindow()
        {
            return Native(NativeMethods.GetForegroundWindow, IntPtr.Zero);
        }

        public static uint GetWindowThreadProcessId(IntPtr hWnd, IntPtr lpdwProcessId)
        {
            return Native(() => NativeMethods.GetWindowThreadProcessId(hWnd, lpdwProcessId), 0u);
        }

        public static uint GetCurrentThreadId()
        {
            return Native(NativeMethods.GetCurrentThreadId, 0u);
        }

        public static bool AttachThreadInput(uint idAttach, uint idAttachTo, bool fAttach)
        {
            return Native(() => NativeMethods.AttachThreadInput(idAttach, idAttachTo, fAttach), false);
        }

        public static bool BringWindowToTop(IntPtr hWnd)
        {
            return Native(() => NativeMethods.BringWindowToTop(hWnd), false);
        }

        public static bool ShowWindow(IntPtr hWnd, int nCmdShow)
        {
            return Native(() => NativeMethods.ShowWindow(hWnd, nCmdShow), false);
        }

        public static IntPtr SendMessage(IntPtr hWnd, int nMsg, IntPtr wParam, COPYDATASTRUCT cds)
        {
            return Native(() => NativeMethods.SendMessage(hWnd, nMsg, wParam, ref cds), IntPtr.Zero);
        }

        public static bool PostMessage(IntPtr hWnd, int nMsg, IntPtr wParam, IntPtr lParam)
        {
            return Native(() => NativeMethods.PostMessage(hWnd, nMsg, wParam, lParam), false);
        }

        // Calls into user32/kernel32, giving the fallback where the library or entry is missing.
        private static T Native<T>(Func<T> call, T fallback)
        {
            try
            {
                return call();
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
            {
                return fallback;
            }
        }

        private static class NativeMethods
        {
            [DllImport("kernel32.dll")]
            public static extern uint SetThreadExecutionState(uint esFlags);
            [DllImport("kernel32.dll")]
            public static extern uint GetCurrentThreadId();
            [DllImport("user32.dll")]
            public static extern IntPtr GetForegroundWindow();
            [DllImport("user32.dll")]
            public static extern uint GetWindowThreadProcessId(IntPtr hWnd, IntPtr lpdwProcessId);
            [DllImport("user32.dll")]
            public static extern bool AttachThreadInput(uint idAttach, uint idAttachTo, bool fAttach);
            [DllImport("user32.dll")]
            public static extern bool BringWindowToTop(IntPtr hWnd);
            [DllImport("user32.dll")]
            public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
            [DllImport("user32.dll", CharSet = CharSet.Unicode)]
            public static extern IntPtr SendMessage(IntPtr hWnd, int nMsg, IntPtr wParam, ref COPYDATASTRUCT lParam);
            [DllImport("user32.dll")]
            public static extern bool PostMessage(IntPtr hWnd, int nMsg, IntPtr wParam, IntPtr lParam);
        }

        #endregion
    }
}
