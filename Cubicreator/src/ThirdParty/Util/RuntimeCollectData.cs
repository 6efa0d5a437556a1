/*
 * Gathers a diagnostic snapshot of the running program into a CubiDump folder under the system
 * temp directory, and restores such a snapshot from an extracted folder. CollectCurrentState runs
 * RuntimeEnvironment first, which saves machine facts to Environment\Environment.dat and copies
 * the program folder, document subfolders and referenced files. It then runs RuntimeVariables,
 * which saves the print models and the output text, reporting progress to a BackgroundWorker from
 * 10 up to 55. LoadFromPath reverses this from a folder holding the same Environment,
 * SerializedData and DebugString subfolders, reporting 30 up to 70. Most steps log their failures
 * through HyTrace and let the sequence continue, so a true result does not mean every step
 * succeeded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using System.IO;

using Cubicreator.UICore;
using Cubicreator.UIs;
using Cubicreator.Engine3D;
using Cubicreator.Engine3D.Model3D;

using Cubicreator.ThirdParty.Platform;

namespace Cubicreator.ThirdParty.Util
{
    /// <summary>
    /// Owns one RuntimeEnvironment and one RuntimeVariables, which CollectCurrentState or
    /// LoadFromPath creates on demand. The same instance can collect and then load.
    /// </summary>
    public class RuntimeCollectData
    {
        /// <summary>
        /// Hands out the live RuntimeEnvironment, not a copy. It is null until a collect or load
        /// has run, and setting it to null makes the next LoadFromPath build a fresh one.
        /// </summary>
        public RuntimeCollectData.RuntimeEnvironment EnvironmentData
        {
            get 
            {
                return m_Environment;
            }
            set 
            {
                m_Environment = value;
            }
        }

        private RuntimeEnvironment m_Environment = null;
        private RuntimeVariables m_Variables = null;

        /// <summary>
        /// Writer name and comment from the last CollectCurrentState call. The copies that reach
        /// the dump are the ones stored in RuntimeEnvironmentData.
        /// </summary>
        private string m_strWriter = string.Empty;
        private string m_strComment = string.Empty;

        public RuntimeCollectData()
        {
        }

        /// <summary>
        /// Always returns true, because each step logs its own failures and the next step still
        /// runs. sender must be a BackgroundWorker with progress reporting enabled: the as-cast
        /// gives null for anything else, and the ReportProgress calls then throw. Exceptions that a
        /// step does not catch leave this method by exception. Examples are a missing documents
        /// folder or a failure while saving print models.
        /// </summary>
        public bool CollectCurrentState(object sender, string strWriterName, string strComment, System.Drawing.Bitmap bmpImage)
        {    
            m_strWriter = strWriterName;
            m_strComment = strComment;

            // Every collection replaces any earlier or loaded environment and variables object
            // with a new one. The environment runs first, so progress climbs from 10 to 30 before
            // the variables report 50 and 55.
            m_Environment = new RuntimeEnvironment();
            m_Environment.CollectAllData(sender, bmpImage, strWriterName, strComment);

            m_Variables = new RuntimeVariables();
            m_Variables.CollectAllData(sender);

            return true;
        }

        /// <summary>
        /// Paths are built by appending backslash-prefixed names, so D:\Dump becomes
        /// D:\Dump\Environment\Environment.dat. Returns false only when the environment load or the
        /// worker call throws. Failures inside RuntimeVariables.Load are logged there and still
        /// give true.
        /// </summary>
        public bool LoadFromPath(object sender, string strExtractedPath)
        {
            try
            {
                BackgroundWorker worker = sender as BackgroundWorker;
                string strSerializedEnvironFileDir = strExtractedPath + "\\Environment\\";

                if (m_Environment == null)
                {
                    m_Environment = new RuntimeEnvironment();
                }

                // m_data is passed by ref, so the loader can put the deserialized object in place
                // of the default one created above.
                WinUtil.LoadSerializedFile<RuntimeEnvironmentData>(strSerializedEnvironFileDir + "Environment.dat", ref m_Environment.m_data);
                worker.ReportProgress(30, "DeSerialized Environment Data.");

                if (m_Variables == null)
                {
                    m_Variables = new RuntimeVariables();
                }

                // The variables load after the environment and report 60 and 70 through the same
                // worker.
                m_Variables.Load(sender, strExtractedPath);
            }
            catch (Exception e)
            {
                HyTrace.WriteLine(e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Saves and restores the program-state part of a dump: the serialized print models under
        /// SerializedData and the output window text under DebugString. Saving and loading use
        /// matching file names.
        /// </summary>
        public class RuntimeVariables
        {
            public RuntimeVariables()
            { }

            /// <summary>
            /// Print models are saved before the debug text. A failed text save is logged and the
            /// method still returns true, while an exception in SavePrint3DModelDatas propagates to
            /// the caller.
            /// </summary>
            public bool CollectAllData(object sender)
            {
                BackgroundWorker worker = sender as BackgroundWorker;

                SavePrint3DModelDatas();
                worker.ReportProgress(50, "3d Data Saved");

                if (!SaveDebugString())
                {
                    HyTrace.WriteLine("RuntimeEnvironment::SaveDebugString failed");
                }
                worker.ReportProgress(55, "Debug Data Saved");

                return true;
            }
            private void SavePrint3DModelDatas()
            {
                // This is the same folder that Load reads as SerializedData once the dump is
                // extracted.
                string strSerializeFileDir = Path.GetTempPath() + "\\" + "CubiDump\\SerializedData\\";
                if (!Directory.Exists(strSerializeFileDir))
                {
                    Directory.CreateDirectory(strSerializeFileDir);
                }

                // The current mode context must be a Hy3DControl. Any other type turns the as-cast
                // into null, and the next call throws.
                Hy3DControl hy3dControl = HyModeManager.GetInstance().GetContext() as Hy3DControl;
                Hy3DView hy3DView = hy3dControl.Get3DView();

                CustomSerializer serializer;
                int i = 0;
                // Files are numbered in enumeration order starting at 0, so three models give
                // 3DPrintModel0.data, 3DPrintModel1.data and 3DPrintModel2.data. A fresh
                // serializer is used for each model.
                foreach (Hy3DPrintModel model in hy3DView.GetPrintModels(false))
                {
                    serializer = new CustomSerializer();
                    serializer.SaveObjectToFile<Hy3DPrintModel>(model, strSerializeFileDir + "3DPrintModel" + i.ToString() + ".data");
                    i++;
                }
            }
            /// <summary>
            /// Serializes the whole Hy3DControl to Hy3DControl.data. Any exception is logged and
            /// gives false.
            /// </summary>
            private bool Save3dData()
            {
                try
                {
                    string strSerializeFileDir = Path.GetTempPath() + "\\" + "CubiDump\\SerializedData\\";
                    if (!Directory.Exists(strSerializeFileDir))
                    {
                        Directory.CreateDirectory(strSerializeFileDir);
                    }

                    Hy3DControl hy3dControl = HyModeManager.GetInstance().GetContext() as Hy3DControl;
                    WinUtil.SaveSerializableRuntimeData<Hy3DControl>(hy3dControl, strSerializeFileDir + "Hy3DControl.data");
                }
                catch (Exception e)
                {
                    HyTrace.WriteLine(e.Message);
                    return false;
                }

                return true;
            }
            /// <summary>
            /// Writes the output window's text to DebugString\HyTrace.txt, the file LoadDebugString
            /// reads back.
            /// </summary>
            private bool SaveDebugString()
            {
                string strSerializeFileDir = Path.GetTempPath() + "\\" + "CubiDump\\DebugString";
                if (!Directory.Exists(strSerializeFileDir))
                {
                    Directory.CreateDirectory(strSerializeFileDir);
                }

                // These steps run outside the try. A missing output editor or a folder failure
                // therefore leaves by exception rather than by returning false.
                HyFrmOutput frmOutput = HyFormEditorManager.GetInstance().GetEditor("HyFrmOutput") as HyFrmOutput;
                string strTextOutput = frmOutput.GetTextData();

                FileStream fileStreamTextInput = null;
                StreamWriter writer = null;
                try
                {
                    // FileMode.CreateNew throws when HyTrace.txt already exists, as it does after
                    // an earlier collection in the same temp folder. The catch then closes
                    // whatever was opened and returns false.
                    fileStreamTextInput = new FileStream(strSerializeFileDir + "\\" + "HyTrace.txt",
                    FileMode.CreateNew, FileAccess.Write, FileShare.None);
                    writer = new StreamWriter(fileStreamTextInput);
                    writer.Write(strTextOutput);
                    // The writer is closed first so its buffered text is flushed into the stream
                    // before the stream closes.
                    writer.Close();
                    fileStreamTextInput.Close();
                }
                catch (Exception e)
                {
                    if (writer != null)
                    {
                        writer.Close();
                    }
                    if (fileStreamTextInput != null)
                    {
                        fileStreamTextInput.Close();
                    }
                    HyTrace.WriteLine(e.Message);
                    return false;
                }
                return true;
            }
            
            /// <summary>
            /// Expects SerializedData and DebugString subfolders in the extracted dump. Both steps
            /// log failures without stopping the sequence, so this method always returns true.
            /// </summary>
            public bool Load(object sender, string strExtractedPath)
            {
                BackgroundWorker worker = sender as BackgroundWorker;
                string strSerializedDataFileDir = strExtractedPath + "\\SerializedData\\";
                string strDebugStringFileDir = strExtractedPath + "\\DebugString\\";

                if (!Load3dModels(strSerializedDataFileDir))
                {
                    HyTrace.WriteLine("RuntimeEnvironment::Load3dModels failed");
                }
                worker.ReportProgress(60, "3d Data Deserialized.");

                if (!LoadDebugString(strDebugStringFileDir))
                {
                    HyTrace.WriteLine("RuntimeEnvironment::LoadDebugString failed");
                }
                worker.ReportProgress(70, "Debug Data Deserialized.");

                return true;
            }
            /// <summary>
            /// Restores the twelve singletons from the .data files SaveManagers writes, using the
            /// same file name for each type. An empty or missing folder gives false before any file
            /// is touched.
            /// </summary>
            private bool LoadManagers(string strSerializeDataFolder)
            {
                try
                {
                    if (string.IsNullOrEmpty(strSerializeDataFolder))
                    {
                        return false;
                    }

                    if (!Directory.Exists(strSerializeDataFolder))
                    {
                        return false;
                    }

                    HyHistoryManager hyHistoryManager = HyHistoryManager.GetInstance();
                    HyPrintSettingManager hyPrintSettingManager = HyPrintSettingManager.GetInstance();
                    HyLanguageManager hyLanguageManager = HyLanguageManager.GetInstance();
                    HyLayerControlManager hyLayerControlManager = HyLayerControlManager.GetInstance();
                    HyDatabaseManager hyDatabaseManager = HyDatabaseManager.GetInstance();
                    HyCommandManager hyCommandManager = HyCommandManager.GetInstance();
                    HySliceManager hySliceManager = HySliceManager.GetInstance();
                    HyStatusManager hyStatusManager = HyStatusManager.GetInstance();
                    HySupportManager hyShellSupportManager = HySupportManager.GetInstance();
                    HyModeManager hyModeManager = HyModeManager.GetInstance();
                    HyStageManager hyStageManager = HyStageManager.GetInstance();
                    HyValue hyValue = HyValue.GetInstance();
                    
                    WinUtil.LoadSerializedFile<HyHistoryManager>(strSerializeDataFolder + "HyHistoryManager.data", ref hyHistoryManager);
                    WinUtil.LoadSerializedFile<HyPrintSettingManager>(strSerializeDataFolder + "HyPrintSettingManager.data", ref hyPrintSettingManager);
                    WinUtil.LoadSerializedFile<HyLanguageManager>(strSerializeDataFolder + "HyLanguageManager.data", ref hyLanguageManager);
                    WinUtil.LoadSerializedFile<HyLayerControlManager>(strSerializeDataFolder + "HyLayerControlManager.data", ref hyLayerControlManager);
                    WinUtil.LoadSerializedFile<HyDatabaseManager>(strSerializeDataFolder + "HyDatabaseManager.data", ref hyDatabaseManager);
                    WinUtil.LoadSerializedFile<HyCommandManager>(strSerializeDataFolder + "HyCommandManager.data", ref hyCommandManager);
                    WinUtil.LoadSerializedFile<HySliceManager>(strSerializeDataFolder + "HySliceManager.data", ref hySliceManager);
                    WinUtil.LoadSerializedFile<HyStatusManager>(strSerializeDataFolder + "HyStatusManager.data", ref hyStatusManager);
                    WinUtil.LoadSerializedFile<HySupportManager>(strSerializeDataFolder + "HySupportManager.data", ref hyShellSupportManager);
                    WinUtil.LoadSerializedFile<HyModeManager>(strSerializeDataFolder + "HyModeManager.data", ref hyModeManager);
                    WinUtil.LoadSerializedFile<HyStageManager>(strSerializeDataFolder + "HyStageManager.data", ref hyStageManager);
                    WinUtil.LoadSerializedFile<HyValue>(strSerializeDataFolder + "HyValue.data", ref hyValue);
                }
                catch (Exception e)
                {
                    HyTrace.WriteLine(e.Message);
                    return false;
                }

                return true;
            }
            private bool Load3dData(string strSerializedFileDir)
            {
                return true;
            }
            /// <summary>
            /// Rebuilds the view's print models from every file in the folder whose path contains
            /// 3DPrintModel. The existing models are cleared first, so a failed load can leave the
            /// view empty or holding only the models read before the failure.
            /// </summary>
            private bool Load3dModels(string strSerializedFileDir)
            {
                try
                {
                    // Reset to an empty list each time models are loaded.
                    HyRuntimeCollectUtil.m_Models = new List<SerializeItem>();
                    Hy3DControl hy3dControl = HyModeManager.GetInstance().GetContext() as Hy3DControl;
                    Hy3DView hy3DView = hy3dControl.Get3DView();
                    if (hy3DView.GetPrintModels(false) != null)
                    {
                        hy3DView.ClearPrintModels();
                    }

                    // Models are added in the order Directory.GetFiles returns them, which need
                    // not follow the saved numbering; 3DPrintModel10 can come before
                    // 3DPrintModel2.
                    string[] arstrFileList = Directory.GetFiles(strSerializedFileDir);
                    foreach (string strFile in arstrFileList)
                    {
                        if (strFile.Contains("3DPrintModel"))
                        {
                            CustomSerializer serializer = new CustomSerializer();
                            // Each file gets a new empty model, which is prepared for
                            // deserialization and added to the view before its data is read.
                            Hy3DPrintModel model = new Hy3DPrintModel(hy3dControl, "unknown_printModel", 0);
                            model.InitializeForSerialize();
                            hy3DView.AddModel(model);

                            // The data is loaded into the last model in the list, which is taken
                            // to be the one AddModel just added.
                            serializer.LoadObjectFromFile<Hy3DPrintModel>(hy3DView.GetPrintModels(false)[hy3DView.GetPrintModels(false).Count - 1], strFile);
                        }
                    }
                }
                catch (Exception e)
                {
                    HyTrace.WriteLine(e.Message);
                    return false;
                }

                return true;
            }
            /// <summary>
            /// Reads the whole of HyTrace.txt and puts it into the output window, replacing the
            /// window's text. A missing file or output editor is logged and gives false, and the
            /// streams are closed on both paths.
            /// </summary>
            private bool LoadDebugString(string strDebugStringFileDir)
            {
                FileStream fileStreamTextInput = null;
                StreamReader reader = null;

                try
                {
                    string strDebugStringFilePath = strDebugStringFileDir + "HyTrace.txt";
                    string strDebugString = string.Empty;
                    
                    fileStreamTextInput = new FileStream(strDebugStringFilePath,
                        FileMode.Open, FileAccess.Read, FileShare.Read);
                    
                    reader = new StreamReader(fileStreamTextInput);
                    
                    strDebugString = reader.ReadToEnd();
                    
                    reader.Close();
                    fileStreamTextInput.Close();
                    
                    HyFrmOutput frmOutput = HyFormEditorManager.GetInstance().GetEditor("HyFrmOutput") as HyFrmOutput;
                    frmOutput.SetTextData(strDebugString);
                }
                catch (Exception e)
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }

                    if (fileStreamTextInput != null)
                    {
                        fileStreamTextInput.Close();
                    }

                    HyTrace.WriteLine(e.Message);
                    return false;
                }

                return true;
            }
            /// <summary>
            /// Writes each of the twelve singletons to SerializedData under its type name, which
            /// are the files LoadManagers expects. Unlike the other save steps there is no catch,
            /// so any serialization failure propagates to the caller.
            /// </summary>
            private bool SaveManagers()
            {
                string strSerializeFileDir = Path.GetTempPath() + "\\" + "CubiDump\\SerializedData\\";
                if (!Directory.Exists(strSerializeFileDir))
                {
                    Directory.CreateDirectory(strSerializeFileDir);
                }

                HyHistoryManager hyHistoryManager = HyHistoryManager.GetInstance();
                HyPrintSettingManager hyPrintSettingManager = HyPrintSettingManager.GetInstance();
                HyLanguageManager hyLanguageManager = HyLanguageManager.GetInstance();
                HyLayerControlManager hyLayerControlManager = HyLayerControlManager.GetInstance();
                HyDatabaseManager hyDatabaseManager = HyDatabaseManager.GetInstance();
                HyCommandManager hyCommandManager = HyCommandManager.GetInstance();
                HySliceManager hySliceManager = HySliceManager.GetInstance();
                HyStatusManager hyStatusManager = HyStatusManager.GetInstance();
                HySupportManager hyShellSupportManager = HySupportManager.GetInstance();
                HyModeManager hyModeManager = HyModeManager.GetInstance();
                HyStageManager hyStageManager = HyStageManager.GetInstance();
                HyValue hyValue = HyValue.GetInstance();

                WinUtil.SaveSerializableRuntimeData<HyHistoryManager>(hyHistoryManager, strSerializeFileDir + "HyHistoryManager.data");
                WinUtil.SaveSerializableRuntimeData<HyPrintSettingManager>(hyPrintSettingManager, strSerializeFileDir + "HyPrintSettingManager.data");
                WinUtil.SaveSerializableRuntimeData<HyLanguageManager>(hyLanguageManager, strSerializeFileDir + "HyLanguageManager.data");
                WinUtil.SaveSerializableRuntimeData<HyLayerControlManager>(hyLayerControlManager, strSerializeFileDir + "HyLayerControlManager.data");
                WinUtil.SaveSerializableRuntimeData<HyDatabaseManager>(hyDatabaseManager, strSerializeFileDir + "HyDatabaseManager.data");
                WinUtil.SaveSerializableRuntimeData<HyCommandManager>(hyCommandManager, strSerializeFileDir + "HyCommandManager.data");
                WinUtil.SaveSerializableRuntimeData<HySliceManager>(hySliceManager, strSerializeFileDir + "HySliceManager.data");
                WinUtil.SaveSerializableRuntimeData<HyStatusManager>(hyStatusManager, strSerializeFileDir + "HyStatusManager.data");
                WinUtil.SaveSerializableRuntimeData<HySupportManager>(hyShellSupportManager, strSerializeFileDir + "HySupportManager.data");
                WinUtil.SaveSerializableRuntimeData<HyModeManager>(hyModeManager, strSerializeFileDir + "HyModeManager.data");
                WinUtil.SaveSerializableRuntimeData<HyStageManager>(hyStageManager, strSerializeFileDir + "HyStageManager.data");
                WinUtil.SaveSerializableRuntimeData<HyValue>(hyValue, strSerializeFileDir + "HyValue.data");
                return true;
            }
        }

        /// <summary>
        /// A plain record of the environment, saved as Environment.dat by Collect and read back by
        /// LoadFromPath. It is marked Serializable for runtime serialization, and all of its fields
        /// are public.
        /// </summary>
        [Serializable()]
        public class RuntimeEnvironmentData
        {
            public string m_strWriterName = string.Empty;
            public string m_strComment = string.Empty;
            public string m_strUserName = string.Empty;
            public string m_strCurrentDirectory = string.Empty;

            public string m_strMachineName = string.Empty;
            public string m_strCLRVersion = string.Empty;
            public string m_strOSVersion = string.Empty;
            public bool m_bIs64bitOs;
            /// <summary>
            /// Filled from Environment.WorkingSet: the bytes of physical memory mapped to this
            /// process at collection time, not the machine's total memory.
            /// </summary>
            public long m_lAssignedPhysicalMemory;
            public int m_nPageSize;

            public string[] m_arstrCommandLineArgs;
            public string[] m_arstrSpecialFolderList;
            /// <summary>
            /// Set when the object is created; Collect overwrites it with the collection time.
            /// </summary>
            public DateTime m_nReportTime = DateTime.Now;
        }

        /// <summary>
        /// Collects machine facts and copies of files into CubiDump under the temp folder. m_data
        /// holds what is saved, and what LoadFromPath restores.
        /// </summary>
        public class RuntimeEnvironment
        {
            public RuntimeEnvironmentData m_data;

            public RuntimeEnvironment()
            {
                m_data = new RuntimeEnvironmentData();
            }

            /// <summary>
            /// Runs its four steps in a fixed order and reports 10, 20, 25 and 30 after each one,
            /// whether it succeeded or not. Collect goes first because it fills
            /// m_strCurrentDirectory, the folder BackupRuntimeBinary copies.
            /// </summary>
            public void CollectAllData(object sender, System.Drawing.Bitmap bmpImage, string strWriterName, string strComment)
            {
                BackgroundWorker worker = sender as BackgroundWorker;

                if (!Collect(strWriterName, strComment))
                {
                    HyTrace.WriteLine("RuntimeEnvironment::Collect failed");
                }
                worker.ReportProgress(10, "Saved Running Environment");

                if (!BackupRuntimeBinary())
                {
                    HyTrace.WriteLine("RuntimeEnvironment::BackupRuntimeBinary failed");
                }
                worker.ReportProgress(20, "Saved Runtime Binary Files");

                if (!BackupMyDocumentFolder())
                {
                    HyTrace.WriteLine("RuntimeEnvironment::BackupMyDocumentFolder failed");
                }
                worker.ReportProgress(25, "Saved Document Folder Files");

                if (!BackupLoadedData(bmpImage))
                {
                    HyTrace.WriteLine("RuntimeEnvironment::BackupLoadedData failed");
                }
                worker.ReportProgress(30, "Saved Loaded Model Files");
            }
            /// <summary>
            /// Fills every field of m_data, then saves it to Environment\Environment.dat. Any
            /// exception is logged and gives false, and fields set before the exception keep their
            /// new values.
            /// </summary>
            public bool Collect(string strWriterName, string strComment)
            {
                try
                {
                    m_data.m_strWriterName = strWriterName;
                    m_data.m_strComment = strComment;

                    // Four slots, in this order: documents, roaming application data, desktop and
                    // Start menu.
                    int nLength = 4;
                    m_data.m_arstrSpecialFolderList = new string[nLength];
                    m_data.m_arstrSpecialFolderList[0] = Environment.GetFolderPath(Environment.SpecialFolder.Personal); // MyDocuments
                    m_data.m_arstrSpecialFolderList[1] = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    m_data.m_arstrSpecialFolderList[2] = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                    m_data.m_arstrSpecialFolderList[3] = Environment.GetFolderPath(Environment.SpecialFolder.StartMenu);

                    m_data.m_strMachineName = Environment.MachineName;
                    m_data.m_strCLRVersion = Environment.Version.ToString();
                    m_data.m_strOSVersion = Environment.OSVersion.ToString();
                    m_data.m_bIs64bitOs = Environment.Is64BitOperatingSystem;
                    m_data.m_arstrCommandLineArgs = Environment.GetCommandLineArgs();
                    // Holds the folder of the executable, not Environment.CurrentDirectory; this
                    // is the folder BackupRuntimeBinary copies.
                    m_data.m_strCurrentDirectory = System.Windows.Forms.Application.StartupPath;
                    m_data.m_strUserName = Environment.UserName;
                    m_data.m_lAssignedPhysicalMemory = Environment.WorkingSet;
                    m_data.m_nPageSize = Environment.SystemPageSize;
                    m_data.m_nReportTime = DateTime.Now;

                    string strSerializeFileDir = Path.GetTempPath() + "\\" + "CubiDump\\Environment\\";
                    if (!Directory.Exists(strSerializeFileDir))
                    {
                        Directory.CreateDirectory(strSerializeFileDir);
                    }
                    WinUtil.SaveSerializableRuntimeData<RuntimeEnvironmentData>(m_data, strSerializeFileDir + "Environment.dat");
                }
                catch (Exception e)
                {
                    HyTrace.WriteLine(e.Message);
                    return false;
                }

                return true;
            }
            /// <summary>
            /// Copies the whole application folder to CubiDump\Application. It falls back to the
            /// startup path when Collect has not filled the folder name.
            /// </summary>
            public bool BackupRuntimeBinary()
            {
                string strDestinationFolder = Path.GetTempPath() + "\\" + "CubiDump\\" + "Application\\";
                if (string.IsNullOrEmpty(m_data.m_strCurrentDirectory))
                {
                    m_data.m_strCurrentDirectory = System.Windows.Forms.Application.StartupPath;
                }
                if (!DirectoryCopy(m_data.m_strCurrentDirectory, strDestinationFolder))
                {
                    return false;
                }

                return true;
            }
            /// <summary>
            /// Copies each subfolder of the program's folder under Documents into
            /// CubiDump\Document, skipping DOWNLOAD and V30 in any letter case. Files sitting
            /// directly in that folder are not copied. A missing source folder makes GetDirectories
            /// throw, and that exception propagates. The first failed subfolder copy returns false
            /// and stops the rest.
            /// </summary>
            public bool BackupMyDocumentFolder()
            {
                String strMyDocumentBackupFolder = Path.GetTempPath() + "\\" + "CubiDump\\" + "Document\\";
                if (!Directory.Exists(strMyDocumentBackupFolder))
                {
                    Directory.CreateDirectory(strMyDocumentBackupFolder);
                }

                string strSrcBackupFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + "Cubicreator 2.5";
                DirectoryInfo targetFolderInfo = new DirectoryInfo(strSrcBackupFolder);
                foreach (DirectoryInfo cur_dir in targetFolderInfo.GetDirectories())
                {
                    if (cur_dir.Name.ToUpper() != "DOWNLOAD" && cur_dir.Name.ToUpper() != "V30")
                    {
                        if (!DirectoryCopy(cur_dir.FullName, strMyDocumentBackupFolder + "\\" + cur_dir.Name))
                        {
                            return false;
                        }
                    } 
                }

                return true;
            }
            /// <summary>
            /// Copies every file under strTargetFolder, at any depth, to the same relative place
            /// under strDestinationFolder. It creates folders as needed, overwrites files already
            /// there and skips .msi files in any letter case. Returns false without logging when
            /// the source is missing. On the first exception it logs and returns false, leaving
            /// earlier copies in place.
            /// </summary>
            private bool DirectoryCopy(string strTargetFolder, string strDestinationFolder)
            {
                string strDestinationFile = string.Empty;
                string strFileName = string.Empty;
                string[] arstrFiles = null;

                if (!Directory.Exists(strTargetFolder))
                {
                    return false;
                }

                try
                {
                    arstrFiles = Directory.GetFiles(strTargetFolder, "*.*", SearchOption.AllDirectories);
                    if (arstrFiles != null)
                    {
                        FileInfo fileInfoDest = null;
                        foreach (string strFile in arstrFiles)
                        {
                            // The relative part keeps its leading separator: source C:\App and
                            // file C:\App\sub\a.dll give \sub\a.dll, which is appended to the
                            // destination.
                            strFileName = strFile.Replace(strTargetFolder, "");
                            strDestinationFile = strDestinationFolder + strFileName;
                            fileInfoDest = new FileInfo(strDestinationFile);
                            if (fileInfoDest.Extension.ToUpper() != ".MSI")
                            {
                                if (!Directory.Exists(fileInfoDest.DirectoryName))
                                {
                                    Directory.CreateDirectory(fileInfoDest.DirectoryName);
                                }
                                File.Copy(strFile, strDestinationFile, true);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    HyTrace.WriteLine(e.Message);
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Copies the files behind the current session into CubiDump\ReferenceFile, flattened
            /// to their bare names, then saves bmpImage there as MainWindowImage.png. Any exception
            /// ends the remaining copies with false, and files already copied are kept.
            /// </summary>
            private bool BackupLoadedData(System.Drawing.Bitmap bmpImage)
            {
                string strDestinationFolder = Path.GetTempPath() + "\\" + "CubiDump\\" + "ReferenceFile\\";
                string strDestinationFile = string.Empty;

                try
                {
                    if (!Directory.Exists(strDestinationFolder))
                    {
                        Directory.CreateDirectory(strDestinationFolder);
                    }

                    // model file
                    Hy3DControl hy3dControl = HyModeManager.GetInstance().GetContext() as Hy3DControl;
                    String strModelFilePath = string.Empty;
                    FileInfo fileInfoDest = null;
                    // Only models whose source file still exists are copied. Two models with the
                    // same file name from different folders end up as one file, with the later
                    // overwriting the earlier.
                    foreach (Hy3DPrintModel model in hy3dControl.Get3DView().GetPrintModels(false))
                    {
                        strModelFilePath = model.Filename;
                        if (!string.IsNullOrEmpty(strModelFilePath) && File.Exists(strModelFilePath))
                        {
                            fileInfoDest = new FileInfo(strModelFilePath);
                            File.Copy(strModelFilePath, strDestinationFolder + fileInfoDest.Name, true);
                        }
                    }

                    // gcode file
                    if (!string.IsNullOrEmpty(HySliceManager.GetInstance().TempPath) && File.Exists(HySliceManager.GetInstance().TempPath))
                    {
                        // The slice manager's temporary output file is copied when its path is set
                        // and the file exists.
                        fileInfoDest = new FileInfo(HySliceManager.GetInstance().TempPath);
                        strDestinationFile = strDestinationFolder + fileInfoDest.Name;
                        File.Copy(HySliceManager.GetInstance().TempPath, strDestinationFile, true);
                    }

                    // print setting
                    HyPrintSettingManager hyPrintSettingManager = HyPrintSettingManager.GetInstance();
                    // The selected device's profile and the left extruder's filament file are
                    // looked up in the manager's name-to-path lists. Each is copied only when its
                    // path exists.
                    string strSolidProfilePath = hyPrintSettingManager.DeviceList[hyPrintSettingManager.CurrentPrintSetting.SelectedDevice];
                    if (!string.IsNullOrEmpty(strSolidProfilePath) && File.Exists(strSolidProfilePath))
                    {
                        fileInfoDest = new FileInfo(strSolidProfilePath);
                        strDestinationFile = strDestinationFolder + fileInfoDest.Name;
                        File.Copy(strSolidProfilePath, strDestinationFile, true);
                    }
                    string strFilamentPath = hyPrintSettingManager.FilamentList[hyPrintSettingManager.LeftExtruderFilament.Name];
                    if (!string.IsNullOrEmpty(strFilamentPath) && File.Exists(strFilamentPath))
                    {
                        fileInfoDest = new FileInfo(strFilamentPath);
                        strDestinationFile = strDestinationFolder + fileInfoDest.Name;
                        File.Copy(strFilamentPath, strDestinationFile, true);
                    }

                    // option setting files
                    string strHMSettingFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\" + "Cubicreator 2.5\\Option" + "\\" + "hm.ini";
                    // hm.ini from the Option folder and then PrintSetting.ini from
                    // Profile\PrintSetting, both under the program's Documents folder, are copied
                    // when present.
                    if (!string.IsNullOrEmpty(strHMSettingFile) && File.Exists(strHMSettingFile))
                    {
                        fileInfoDest = new FileInfo(strHMSettingFile);
                        strDestinationFile = strDestinationFolder + fileInfoDest.Name;
                        File.Copy(strHMSettingFile, strDestinationFile, true);
                    }
                    string strPrintSettingFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\" + "Cubicreator 2.5\\Profile\\PrintSetting" + "\\" + "PrintSetting.ini";
                    if (!string.IsNullOrEmpty(strPrintSettingFile) && File.Exists(strPrintSettingFile))
                    {
                        fileInfoDest = new FileInfo(strPrintSettingFile);
                        strDestinationFile = strDestinationFolder + fileInfoDest.Name;
                        File.Copy(strPrintSettingFile, strDestinationFile, true);
                    }
                    // main window left bottom image
                   
                    bmpImage.Save((strDestinationFolder + "MainWindowImage.png").Replace('\\', Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Png);
                   
                }
                catch (Exception e)
                {
                    HyTrace.WriteLine(e.Message);
                    return false;
                }

                return true;
            }

        }
    }
}
