/*
 * Static Windows helpers for the application, with no state beyond constant registry names, so the
 * methods can be called in any order. A registry value under the current user's key records the
 * first-run flag. Reflection copies properties or fields between two objects of the same type, and
 * BinaryFormatter saves and loads objects to files. The message-box and title helpers look up the
 * main window through the editor manager and marshal the call onto its UI thread. Other helpers
 * trim text to a pixel width, format times and versions, scale image sizes, convert images to
 * bytes, probe for locked files, and query memory and the assembly cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Microsoft.Win32;
using Cubicreator.UICore;
using System.Diagnostics;
using System.Management;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Collections;

namespace Cubicreator.ThirdParty.Platform
{
    class WinUtil
    {
        private static string PRODUCT_NAME = "Cubicreator2.5";
        private static string REGISTRY_ROOT = "HKEY_CURRENT_USER";
        /// <summary>
        /// IsFirstTimeRun and SetFirstTimeRunFlag join this to REGISTRY_ROOT to form the full key
        /// path that Registry.GetValue and SetValue expect.
        /// </summary>
        private static string REGISTRY_KEY = @"SOFTWARE\\" + PRODUCT_NAME;
        private static string REGISTRY_FIRSTTIME_RUN_NAME = "FirstTimeRun";
        /// <summary>
        /// Stopwatch that also carries a Name tag.
        /// </summary>
        private class HyStopWatch : Stopwatch
        {
            public string Name;
            public HyStopWatch()
            {
            }
        }

        public enum ProgramType
        {
            Empty,
            Cubicreator2,
            Cubicreator3,
            CubicreatorLP,
            Cubicreator2_OSX,
            Cubicreator3_OSX,
            CubicreatorLP_OSX,
        }

        /// <summary>
        /// Reads the flag as text. A missing key makes Registry.GetValue return null, and a missing
        /// value returns the "" default; both give false. Text that bool.TryParse rejects also
        /// gives false. Only "True" (in any case) returns true, which is what SetFirstTimeRunFlag
        /// writes through bool.ToString().
        /// </summary>
        public static bool IsFirstTimeRun()
        {
            String strValue = "";
            string strRegistry = REGISTRY_ROOT + "\\" + REGISTRY_KEY;
            strValue = (string)Registry.GetValue(strRegistry, REGISTRY_FIRSTTIME_RUN_NAME, strValue);
            if (strValue == null || strValue == "")
                return false;

            bool bRetVal = false;
            if (bool.TryParse(strValue, out bRetVal) == false)
                return false;
            return bRetVal;
        }

        /// <summary>
        /// Copies every writable public property looked up on the static type T, not the runtime
        /// type, so properties that only a derived class declares are skipped. Reference-typed
        /// values end up shared between source and target, not cloned.
        /// </summary>
        public static void CopyAllProperty<T>(T source, T target)
        {
            System.Type type = typeof(T);

            foreach (PropertyInfo sourceProperty in type.GetProperties())
            {
                if (sourceProperty.CanWrite)
                {
                    PropertyInfo targetProperty = type.GetProperty(sourceProperty.Name);
                    targetProperty.SetValue(target, sourceProperty.GetValue(source, null), null);
                }
            }

        }


        public static void SetFirstTimeRunFlag(bool bSet)
        {
            string strRegistry = REGISTRY_ROOT + "\\" + REGISTRY_KEY;

            Registry.SetValue(strRegistry, REGISTRY_FIRSTTIME_RUN_NAME, bSet.ToString());
        }

        /// <summary>
        /// Returns "revision : " plus the trimmed first line of the file, or a fixed message if the
        /// file is absent. An empty file makes ReadLine return null, so Trim throws; the catch
        /// turns that into "error while file reading".
        /// </summary>
        public static string GetRevision(string strRevisionFilePath)
        {
            FileStream fileName;
            StreamReader streamTextReader;
            string strVersion;

            if (File.Exists(strRevisionFilePath) == true)
            {

                fileName = null;
                streamTextReader = null;

                try
                {
                    fileName = new FileStream(strRevisionFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                    streamTextReader = new StreamReader(fileName);
                    strVersion = "revision : " + streamTextReader.ReadLine().Trim();
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    strVersion = "error while file reading";
                }
            }
            else
            {
                return "revision file not exists";
            }

            return strVersion;
        }

        /// <summary>
        /// Equal to the bound counts as acceptable; only a measured width strictly greater than
        /// nBoundWidth fails.
        /// </summary>
        public static bool MeasureStringSizeAcceptable(Graphics g, string strText, Font font, int nBoundWidth)
        {
            if (g.MeasureString(strText, font).Width > nBoundWidth)
                return false;

            return true;
        }


        /// <summary>
        /// Drops one trailing character at a time until the text fits. If anything was cut and more
        /// than three characters remain, the last three are replaced by "...", keeping the length.
        /// Example: "ABCDEFGH" first fits as "ABCDEF" and returns "ABC...". With three or fewer
        /// characters left, no ellipsis is added, and the result may be empty. The ellipsis result
        /// is not measured again.
        /// </summary>
        public static string GetProperTrimmedCharacter(Graphics g, string strText, Font font, int nBoundWidth)
        {
            bool bTrimmed = false;
            while (MeasureStringSizeAcceptable(g, strText, font, nBoundWidth) == false)
            {
                if (strText.Length == 0)
                    break;
                strText = strText.Substring(0, strText.Length - 1);
                bTrimmed = true;
            }
            if (bTrimmed && strText.Length > 3)
            {
                strText = strText.Substring(0, strText.Length - 3);
                strText += "...";
            }

            return strText;
        }

        // method for protected members copy
        public static void FieldCopy<T>(T source, T target)
        {
            // A null source returns at once and leaves target untouched.
            if (source == null)
            {
                return;
            }

            System.Type type = typeof(T);

            // GetFields on T returns public and non-public instance fields, but private fields
            // declared in base classes of T are not returned, so those are not copied.
            FieldInfo[] fields = type.GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
            foreach (FieldInfo sourceField in fields)
            {
                // Fields marked [NonSerialized] are left as they are in target.
                if (sourceField.IsNotSerialized)
                    continue;

                // Const fields have no storage to set, so they are skipped.
                if (sourceField.IsLiteral)
                    continue;

                FieldInfo targetField = type.GetField(
                    sourceField.Name,
                    BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                targetField.SetValue(target, sourceField.GetValue(source));
            }
        }

        /// <summary>
        /// FileMode.Create overwrites an existing file. Any failure, including a T that is not
        /// serializable, closes the stream, logs the message and returns false, and a partly
        /// written file may be left behind.
        /// </summary>
        public static bool SaveSerializableRuntimeData<T>(T data, string strFileName)
        {
            IFormatter formatter = null;
            Stream stream = null;
            try
            {
                formatter = new BinaryFormatter();
                stream = new FileStream(strFileName, FileMode.Create, FileAccess.Write, FileShare.None);

                formatter.Serialize(stream, data);
                stream.Close();
            }
            catch (Exception e)
            {
                if (stream != null)
                {
                    stream.Close();
                }
                HyTrace.WriteLine(e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// data is only assigned after a successful Deserialize and cast; on any failure it keeps
        /// the value the caller passed in, and false is returned.
        /// </summary>
        public static bool LoadSerializedFile<T>(string strFilename, ref T data)
        {
            IFormatter formatter = null;
            Stream stream = null;

            try
            {
                formatter = new BinaryFormatter();
                stream = new FileStream(strFilename, FileMode.Open, FileAccess.Read, FileShare.Read);

                data = (T)formatter.Deserialize(stream);

                stream.Close();
            }
            catch (Exception e)
            {
                if (stream != null)
                {
                    stream.Close();
                }
                Cubicreator.UICore.HyTrace.WriteLine(e.Message);
                return false;
            }

            return true;
        }

        public static string GetProgramVersion()
        {
            System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
            System.Version version = asm.GetName().Version;
            string strVersion = string.Format("Cubicreator {0}.{1}.{2}",
                version.Major.ToString(),
                version.Minor.ToString(),
                version.Build.ToString());

            return strVersion;
        }

        /// <summary>
        /// Runs action while this thread's input is attached to the thread of the foreground
        /// window, so that focus and z-order calls are allowed. When this thread already owns the
        /// foreground window no attach is made. If the attach fails, ThreadStateException is thrown
        /// and action never runs. The finally block detaches whenever lockFlag was set, even if
        /// action throws.
        /// </summary>
        public static void AttachedThreadInputAction(Action action)
        {
            uint foreThread = WinApi.GetWindowThreadProcessId(WinApi.GetForegroundWindow(), IntPtr.Zero);
            uint appThread = WinApi.GetCurrentThreadId();
            bool lockFlag = false;
            try
            {
                // Check if we are already the foreground app
                lockFlag = (foreThread == appThread || WinApi.AttachThreadInput(foreThread, appThread, true));
                if (lockFlag)
                {
                    action();
                }
                else
                {
                    throw new ThreadStateException("AttachThreadInput failed.");
                }
            }
            finally
            {
                // Detach foreground thread (if we attached and there was a foreground thread)
                if (lockFlag)
                {
                    WinApi.AttachThreadInput(foreThread, appThread, false);
                }
            }
        }

        /// <summary>
        /// Raises and shows hwnd inside the attached-input scope; the ThreadStateException from a
        /// failed attach propagates to the caller.
        /// </summary>
        public static void ForceWindowToForeground(System.IntPtr hwnd)
        {
            AttachedThreadInputAction(delegate
            {
                WinApi.BringWindowToTop(hwnd);
                WinApi.ShowWindow(hwnd, (int)(ShowWindowEnum.Show));
            });
        }

        /// <summary>
        /// Unowned modal box on the calling thread.
        /// </summary>
        public static void ShowMessageBox_Sync(string strMessage)
        {
            MessageBox.Show(strMessage);
        }

        /// <summary>
        /// The main window is found by its editor name. If it is absent, an unowned box is shown on
        /// the calling thread. From a non-UI thread, BeginInvoke posts the box to the UI thread and
        /// returns at once without waiting for it to close.
        /// </summary>
        public static void ShowMessageBoxParent(string strMessage)
        {
            CubiCreatorMainWindow mainWindow = (CubiCreatorMainWindow)HyFormEditorManager.GetInstance().GetEditor("frmCubiCreatorMainWindow");
            if (mainWindow == null) {
                MessageBox.Show(strMessage);
                return;
            }
            if (mainWindow.InvokeRequired)
                mainWindow.BeginInvoke(new MethodInvoker(delegate { MessageBox.Show(mainWindow, strMessage); }));
            else
                MessageBox.Show(mainWindow, strMessage);
        }

        public static void ShowMessageBoxParent(string strMessage, string strCaption,
            MessageBoxButtons btn,
            MessageBoxIcon icon)
        {
            CubiCreatorMainWindow mainWindow = (CubiCreatorMainWindow)HyFormEditorManager.GetInstance().GetEditor("frmCubiCreatorMainWindow");
            // In this fallback only the message text is shown, without caption, buttons or icon.
            if (mainWindow == null) {
                MessageBox.Show(strMessage);
                return;
            }
            if (mainWindow.InvokeRequired)
                mainWindow.BeginInvoke(new MethodInvoker(delegate { MessageBox.Show(mainWindow, strMessage, strCaption, btn, icon); }));
            else
                MessageBox.Show(mainWindow, strMessage, strCaption, btn, icon);
        }

        /// <summary>
        /// Unlike the void variants this uses the blocking Invoke, so the result can be returned;
        /// the calling thread waits until the user closes the box.
        /// </summary>
        public static DialogResult ShowMessageBoxParentReturnResult(string strMessage, string strCaption,
        MessageBoxButtons btn)
        {
            CubiCreatorMainWindow mainWindow = (CubiCreatorMainWindow)HyFormEditorManager.GetInstance().GetEditor("frmCubiCreatorMainWindow");
            if (mainWindow == null)
                return MessageBox.Show(strMessage, strCaption, btn);

            if (mainWindow.InvokeRequired)
                return (DialogResult)mainWindow.Invoke(new Func<DialogResult>(delegate { return MessageBox.Show(mainWindow, strMessage, strCaption, btn); }));
            else
                return MessageBox.Show(mainWindow, strMessage, strCaption, btn);

            return DialogResult.None;
        }

        public static DialogResult ShowMessageBoxParentReturnResult(string strMessage, string strCaption,
        MessageBoxButtons btn, MessageBoxIcon icon)
        {
            CubiCreatorMainWindow mainWindow = (CubiCreatorMainWindow)HyFormEditorManager.GetInstance().GetEditor("frmCubiCreatorMainWindow");
            if (mainWindow == null)
                return MessageBox.Show(strMessage, strCaption, btn, icon);

            if (mainWindow.InvokeRequired)
                return (DialogResult)mainWindow.Invoke(new Func<DialogResult>(
                    delegate { return MessageBox.Show(mainWindow, strMessage, strCaption, btn, icon); }));
            else
                return MessageBox.Show(mainWindow, strMessage, strCaption, btn, icon);

            return DialogResult.None;
        }

        /// <summary>
        /// owner must not be null, since InvokeRequired is read on it. Off the UI thread the box is
        /// posted and the call does not wait.
        /// </summary>
        public static void ShowMessageBoxOwner(Form owner, string strMessage)
        {
            if (owner.InvokeRequired)
                owner.BeginInvoke(new MethodInvoker(delegate { MessageBox.Show(owner, strMessage); }));
            else
                MessageBox.Show(owner, strMessage);
        }

        public static void ShowMessageBoxOwner(Form owner, string strMessage,
            string strCaption, MessageBoxButtons btn,
            MessageBoxIcon icon)
        {
            if (owner.InvokeRequired)
                owner.BeginInvoke(new MethodInvoker(delegate { MessageBox.Show(owner, strMessage, strCaption, btn, icon); }));
            else
                MessageBox.Show(owner, strMessage, strCaption, btn, icon);
        }

        /// <summary>
        /// Blocks through Invoke when called off owner's UI thread, so the chosen button can be
        /// returned.
        /// </summary>
        public static DialogResult ShowMessageBoxOwnerReturnResult(Form owner, string strMessage, string strCaption,
        MessageBoxButtons btn)
        {
            if (owner.InvokeRequired)
                return (DialogResult)owner.Invoke(new Func<DialogResult>(delegate { return MessageBox.Show(owner, strMessage, strCaption, btn); }));
            else
                return MessageBox.Show(owner, strMessage, strCaption, btn);

            return DialogResult.None;
        }

        public static DialogResult ShowMessageBoxOwnerReturnResult(Form owner, string strMessage, string strCaption,
        MessageBoxButtons btn, MessageBoxIcon icon)
        {
            if (owner.InvokeRequired)
                return (DialogResult)owner.Invoke(new Func<DialogResult>(
                    delegate { return MessageBox.Show(owner, strMessage, strCaption, btn, icon); }));
            else
                return MessageBox.Show(owner, strMessage, strCaption, btn, icon);

            return DialogResult.None;
        }

        /// <summary>
        /// Does nothing when the main window is not registered; off the UI thread the title change
        /// is posted and applied later.
        /// </summary>
        public static void SetMainWindowTitle(string strTitle)
        {
            CubiCreatorMainWindow mainWindow = (CubiCreatorMainWindow)HyFormEditorManager.GetInstance().GetEditor("frmCubiCreatorMainWindow");
            if (mainWindow == null)
                return;
            if (mainWindow.InvokeRequired)
                mainWindow.BeginInvoke(new MethodInvoker(delegate { mainWindow.Text = strTitle; }));
            else
                mainWindow.Text = strTitle;
        }

        /// <summary>
        /// Tries to open the file for read-write with no sharing. Any IOException counts as locked,
        /// including FileNotFoundException, which derives from IOException, so a missing file also
        /// returns true. Other exceptions, such as access denied, propagate.
        /// </summary>
        public static bool IsFileLocked(string strFilePath)
        {
            FileStream stream = null;
            try
            {
                stream = new FileStream(strFilePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }
            catch (IOException)
            {
                return true;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
            return false;
        }

        /// <summary>
        /// Copies the file into a "Mireto" folder under the temp path, overwriting any earlier copy
        /// with the same file name, and returns the copy's path. Two originals with the same name
        /// share one copy path.
        /// </summary>
        public static string AccessLockedFile(string strOriginalFilePath)
        {
            System.IO.FileInfo fi = new System.IO.FileInfo(strOriginalFilePath);
            string path = Path.Combine(Path.GetTempPath(), "Mireto");
            if (!System.IO.Directory.Exists(path))
                System.IO.Directory.CreateDirectory(path);
            System.IO.File.Copy(strOriginalFilePath, Path.Combine(path, fi.Name), true);
            return Path.Combine(path, fi.Name);

        }

        /// <summary>
        /// Win32_OperatingSystem reports these sizes in kilobytes; the loop keeps the text built
        /// from the last instance returned. The "#,###" format prints an empty string for zero.
        /// </summary>
        public static string GetMemoryInfo()
        {
            ManagementClass mc = new ManagementClass("Win32_OperatingSystem");
            ManagementObjectCollection moc = mc.GetInstances();

            Process pMine = Process.GetCurrentProcess();

            // PrivateMemorySize is in bytes and is divided by 1000 to print as kb.
            String strMemory = "";
            foreach (ManagementObject mo in moc)
            {

                strMemory = "Memory information....\r\n"
                    + "\r\nTotal Physical memory : " + String.Format("{0:#,###}", mo["TotalVisibleMemorySize"]) + "kb"
                    + "\r\nTotal Page File Size : " + String.Format("{0:#,###}", mo["SizeStoredInPagingFiles"]) + "kb"
                    + "\r\nTotal virtual memory : " + String.Format("{0:#,###}", mo["TotalVirtualMemorySize"]) + "kb"
                    + "\r\nFree Physical memory : " + String.Format("{0:#,###}", mo["FreePhysicalMemory"]) + "kb"
                    + "\r\nFree virtual memory : " + String.Format("{0:#,###}", mo["FreeVirtualMemory"]) + "kb"
                    + "\r\nFree Space in Page File : " + String.Format("{0:#,###}", mo["FreeSpaceInPagingFiles"]) + "kb"
                    + "\r\n\r\nCurrent process momory : "
                        + String.Format(
                            "{0:#,###}",
                            pMine.PrivateMemorySize / 1000) + "kb";
            }


            return strMemory;
        }

        // test for out memory exception
        public static void TestMemory()
        {
            // Adds floats until List.Add throws, usually on running out of memory, then logs how
            // many fit and the element size, which for float is 4 bytes.
            List<float> testData = new List<float>();
            try
            {
                for (long capacity = 0; capacity < long.MaxValue; capacity++)
                    testData.Add(0);
            }
            catch (Exception)
            {
                HyTrace.WriteLine("Actual capacity (int): " + testData.Count);
                HyTrace.WriteLine("Size of objects: " + Marshal.SizeOf(testData.First().GetType()));
            }
        }

        delegate void SetControlPropertyThreadSafeDelegate(Control control, string propertyName, object propertyValue);

        /// <summary>
        /// Off the UI thread, the method re-calls itself on the control's thread through the
        /// blocking Invoke. On the UI thread it sets the property by name through reflection, where
        /// an unknown name throws.
        /// </summary>
        internal static void SetControlPropertyThreadSafe(Control control, string propertyName, object propertyValue)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(new SetControlPropertyThreadSafeDelegate(SetControlPropertyThreadSafe), new object[] { control, propertyName, propertyValue });
            }
            else
            {
                control.GetType().InvokeMember(propertyName, BindingFlags.SetProperty, null, control, new object[] { propertyValue });
            }
        }

        /// <summary>
        /// Keeps the original first character, uppercased, and lowercases the rest: "hELLO wORLD"
        /// becomes "Hello world". An empty string throws at strText[0].
        /// </summary>
        public static string PascalCasing(string strText)
        {
            char chFirst = strText[0];
            strText = strText.ToLower();
            strText = strText.Remove(0, 1);
            return strText.Insert(0, Char.ToUpper(chFirst).ToString());
        }

        /// <summary>
        /// Days are folded into the hour field: 1 day 2 h 3 m 4 s gives "26:03:04". D2 pads to two
        /// digits and prints more once hours exceed 99.
        /// </summary>
        public static string ConvertTimeSpanToTimeString(TimeSpan ts, bool bCeilingSecond = false)
        {
            string str = "";

            str = string.Format("{0:D2}:{1:D2}:{2:D2}", 
                (ts.Days > 0 ? ts.Days*24 + ts.Hours : ts.Hours), 
                ts.Minutes, ts.Seconds);

            // Rounds a sub-minute span up to one minute: 45 s gives "00:01:00". It applies only
            // when hours and minutes are both zero, so 1 m 30 s stays "00:01:30".
            if (bCeilingSecond == true)
            {
                if (ts.Days * 24 + ts.Hours == 0 && ts.Minutes == 0 && ts.Seconds > 0)
                {
                    // ceiling seconds
                    str = string.Format("{0:D2}:{1:D2}:{2:D2}", 0, 1, 0);
                }
            }

            return str;
        }


        /// <summary>
        /// Image를 비율을 유지한 채 조절하기
        /// </summary>
        /// <param name="szMax">보여질영역</param>
        /// <param name="szImage">이미지원본픽셀</param>
        public static System.Drawing.Size GetScaledImageSize(Size szMax, Size szImage)
        {
            int cx = 0;
            int cy = 0;
            // The smaller of the two scales makes the image fit both bounds with its aspect ratio
            // kept. Example: bounds 200x100 and image 400x100 give xScale 0.5 and yScale 1, so the
            // result is 200x50. A scale above 1 enlarges the image, and the int casts truncate.
            double xScale = (double)szMax.Width / szImage.Width;
            double yScale = (double)szMax.Height / szImage.Height;
            if (xScale < yScale)
            {
                cx = (int)(xScale * szImage.Width);
                cy = (int)(xScale * szImage.Height);
            }
            else if (xScale > yScale)
            {
                cx = (int)(yScale * szImage.Width);
                cy = (int)(yScale * szImage.Height);
            }
            else
            {
                cx = (int)(xScale * szImage.Width);
                cy = (int)(yScale * szImage.Height);
            }
            return new System.Drawing.Size(cx, cy);
        }

        public static byte[] ImageToByte(Image image, ImageFormat format)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // Encodes the image in the given format; the returned array is a copy taken from
                // the stream, so disposing the stream does not affect it.
                image.Save(stream, format);
                byte[] bytes = stream.ToArray();
                return bytes;
            }
        }

        public static Image ByteToImage(byte[] imageBytes)
        {
            // The stream is not disposed, because a Bitmap created from a stream keeps reading
            // from it for its lifetime.
            MemoryStream stream = new MemoryStream(imageBytes, 0, imageBytes.Length);
            stream.Write(imageBytes, 0, imageBytes.Length);
            Image image = new Bitmap(stream);
            return image;
        }

        /// <summary>
        /// Always returns null, and EndTimeCheck ignores its argument, so a paired call has no
        /// effect.
        /// </summary>
        public static Object StartTimeCheck(string strTag)
        {
            return null;
        }
        public static void EndTimeCheck(Object oKey)
        {
        }

        /// <summary>
        /// The ASCII encoder replaces each non-ASCII character with '?', so a '?' after the round
        /// trip marks one: "café" becomes "caf?" and returns true. A path that already holds a
        /// literal '?' also returns true.
        /// </summary>
        public static bool DetermineNonAsciiCharacter(string strFilePath)
        {
            Byte[] bArray = Encoding.ASCII.GetBytes(strFilePath);
            String strConverted = Encoding.ASCII.GetString(bArray);
            if (strConverted.Contains("?"))
                return true;

            return false;
        }

        /// <summary>
        /// After the ASCII round trip every '?' is removed, both replacements and literal ones, and
        /// the text is cut to at most 64 characters: "café.gcode" becomes "caf.gcode".
        /// </summary>
        public static string ForceConvertingToAsciiString(string strText)
        {
            Byte[] bArray = Encoding.ASCII.GetBytes(strText);
            String strConverted = Encoding.ASCII.GetString(bArray);
            strConverted = strConverted.Replace("?", "");

            if (strConverted.Length > 64)
                strConverted = strConverted.Substring(0, 64);

            return strConverted;
        }


        /// <summary>
        /// An iterator, so nothing runs until enumeration starts; both exceptions surface on the
        /// first MoveNext, not at the call.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<AssemblyName> GetInstalledVersions(string name)
        {
            IAssemblyName fusionName = AssemblyCache.CreateAssemblyName(name);
            if (fusionName == null)
                throw new Exception("CreateAssemblyNameObject failed.");

            IAssemblyEnum assemblyEnum = AssemblyCache.CreateGACEnum();
            if (assemblyEnum == null)
                throw new Exception("CreateAssemblyEnum failed.");

            // Each pass overwrites fusionName with the next cache entry. The loop ends when
            // GetNextAssembly returns non-zero or yields no name.
            while (assemblyEnum.GetNextAssembly(IntPtr.Zero, out fusionName, 0) == 0 && fusionName != null)
            {
                StringBuilder displayName = new StringBuilder(1024);
                uint displayNameLength = (uint)displayName.Capacity;
                // A display name with only the version flag is written into a 1024-character
                // buffer and then parsed back into an AssemblyName.
                fusionName.GetDisplayName(displayName, ref displayNameLength, ASM_DISPLAY_FLAGS.VERSION);
                yield return new AssemblyName(displayName.ToString());
            }
        }
    }
}
