/*
 * Starts the application: it fixes the thread culture, makes sure the log folder exists, and hands
 * over to an instance that is already running, if there is one. Otherwise it initialises fonts,
 * shows the splash screen and runs the main window through DoStartup. An exception escaping that
 * path is appended to a dated log file and shown, and the finally block ends the message loop on
 * every path.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Runtime.ExceptionServices;
using System.IO;
using System.Threading;
using System.Management;

using Cubicreator.ThirdParty.Platform;
using Cubicreator.UICore;
using Cubicreator.UIs;

using RemoteMessage = Cubicreator.UIs.RemoteMessage;

namespace Cubicreator
{
    static class Program
    {
        /// <summary>
        /// 해당 응용 프로그램의 주 진입점입니다.
        /// </summary>
        [STAThread]
        [HandleProcessCorruptedStateExceptions]
        static void Main(string[] args)
        {
            // For international deployment, 언어와 무관하게 일정한 format을 사용하기 위해.
            CultureInfo en_us = new CultureInfo("en-US");
            Thread.CurrentThread.CurrentCulture = en_us;
            Thread.CurrentThread.CurrentUICulture = en_us;

            // The log folder is under the user's Personal folder and is created before the try
            // block, so the catch block can write into it.
            string sLogPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Cubicreator 2.5\Log";
            
            if (!Directory.Exists(sLogPath))
            {
                Directory.CreateDirectory(sLogPath);
            }
                        
            try
            {
                // When another instance is running, the first argument is forwarded to it as a
                // file to open and this process quits; without arguments, a localised notice is
                // shown instead. The return still passes through the finally block.
                if (RemoteController.IsRunningAnotherCubicreator() == true)
                {
                    if (args != null && args.Length > 0)
                    {
                        string file = (string)args[0].Clone();
                        RemoteController.ControlRemote(RemoteMessage.SEND_OPEN_FILE, file);
                    }
                    else 
                    {
                        MessageBox.Show(HyLanguageManager.GetInstance().GetText("ALREADY_RUNNING"));
                    }
                    return;
                }
                HyFontManager.GetInstance().Init();
                // Show splash
                HyFrmSplash.ShowForm();

                // Application.Run inside blocks until the main window closes, so CloseForm is
                // reached only after that.
                DoStartup(args);

                HyFrmSplash.CloseForm();
            }
            catch (Exception e)
            {
                string fileName = string.Format("{0}\\UnHandledException_{1:yyyyMMdd}.txt", sLogPath, DateTime.Now);
                string realFileName = fileName;

                // Rolls over at 104857600 bytes (100 × 1024 × 1024): when X.txt is over that size
                // the name becomes X_1.txt, and if that file is too large as well, the next name
                // is built from it as X_1_2.txt.
                int i = 1;
                bool isExist = false;
                FileInfo fileInfo = null;
                do
                {
                    if (isExist = File.Exists(realFileName))
                    {
                        fileInfo = new FileInfo(realFileName);
                        if (fileInfo.Length > 104857600)
                        {
                            realFileName = string.Format("{0}\\{1}_{2}.txt", sLogPath, fileInfo.Name.Replace(fileInfo.Extension, ""), i++);
                        }
                    }
                } while (isExist && fileInfo.Length > 104857600);

                fileName = realFileName;
                string message = String.Format("{0:yyyy-MM-dd HH:mm:ss fff} \t {1}{2}",
                                                DateTime.Now,
                                                e.Message, e.StackTrace);
                FileStream aFile = null;
                StreamWriter sw = null;
                // Append mode adds to the chosen file and creates it when it is absent.
                aFile = new FileStream(fileName, FileMode.Append);
                sw = new StreamWriter(aFile);
                sw.WriteLine(message);
                sw.Flush();
                sw.Close();
                aFile.Close();
                MessageBox.Show(message);
            }
            finally
            {
                // Runs after a normal close, after the early return and after the error report.
                Application.ExitThread();
                Application.Exit();
            }
        }
        private static void DoStartup(string[] args)
        {
            // Visual styles and the text rendering default must be set before the first window is
            // created, so these calls precede the main window constructor.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            CubiCreatorMainWindow mw = new CubiCreatorMainWindow(args);
            Application.Run(mw);
        }
    }
}
