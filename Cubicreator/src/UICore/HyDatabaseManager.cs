/*
 * Keeps a print history in a single SQLite file: one History_Common row per print, keyed by an
 * AUTOINCREMENT idx, plus History_PrintOption and History_Result rows that share that idx. Callers
 * reach one shared instance through GetInstance and call ConnectDatabase first, which creates,
 * checks or rebuilds the file and leaves m_SQLiteConnection open. Inserts, deletes and searches
 * then all run on that one connection through QuaerySQLMessage and QuerySQLMessageWithResult. The
 * PrintOption columns are not fixed: reflection builds them from the public properties of the
 * filament, device and print-setting objects held by HyPrintSettingManager, and the same type
 * mapping drives table creation, the integrity check and each insert. Before each insert
 * CheckLimitation may trim the oldest records, and search results are kept in m_HistoryDataTable,
 * which the search methods both fill and return.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cubicreator.ThirdParty.Platform;
using System.Drawing.Imaging;

namespace Cubicreator.UICore
{
    /// <summary>
    /// General Manager for database and result file
    /// updated 2013. 1. 28 : print option table added.
    /// Major Update  2013 / 2 / 4 : Instantiate From main file
    /// </summary>
    public class HyDatabaseManager
    {
        #region singleton
        // static variables for singleton
        static HyDatabaseManager m_Instance = null;
        /// <summary>
        /// Private so that GetInstance is the only way to obtain the manager; every caller shares
        /// the same connection, settings and result table.
        /// </summary>
        private HyDatabaseManager() { }
        public static HyDatabaseManager GetInstance()
        {
            // Created on the first call and reused afterwards; nothing in this class resets it.
            if (m_Instance == null)
            {
                m_Instance = new HyDatabaseManager();
            }
            return m_Instance;

        }
        #endregion
        #region Database Limitation Variable
        /// <summary>
        /// Used by the parameterless ConnectDatabase and by GetDatabaseSize. GetDatabaseSize
        /// measures this file no matter which path was passed to ConnectDatabase. The Personal
        /// special folder resolves to the user's Documents folder.
        /// </summary>
        private string m_strDefaultDatabaseFilePath =
                System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) +
                "\\Cubicreator 2.5\\Option\\PrintHistory.dat";
        private bool m_bUseDatabase = false;
        /// <summary>
        /// Limit in whole megabytes, compared with GetDatabaseSize when the limitation type is
        /// FileSize.
        /// </summary>
        private int m_nSizeOfDatabaseLimit = 1024;
        /// <summary>
        /// Number of History_Common rows kept when the limitation type is ItemCount;
        /// CheckLimitation deletes the oldest rows so that after an insert at most this many
        /// remain.
        /// </summary>
        private int m_nRemainItemCount = 100;
        private string m_strPrintHistoryDbPath =
                System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) +
                "\\Cubicreator 2.5\\History\\";
        private bool m_bIncludePrintOption = true;

        /// <summary>
        /// Selects the branch CheckLimitation takes; the enum's default value applies until a
        /// caller sets DatabaseSaveLimitationType.
        /// </summary>
        private DatabaseLimitationType m_DatabaseSaveLimitationType;
        private LimitSizeReachedBehavior m_SizeLimitReachedBehavior;
        private LimitCountReachedBehavior m_RemainCountReachedBehavior;
        private RetentionPeriod m_RetentionPeriod;
        private int m_nUserPeriodDays;

        /// <summary>
        /// The one connection every query uses. CheckTableIntegrity and CreateDefaultTable put
        /// their own short-lived connections here and close them, so ConnectDatabase must assign
        /// and open a fresh one afterwards, before any query runs.
        /// </summary>
        private SQLiteConnection m_SQLiteConnection;
        /// <summary>
        /// Holds the last result of LoadAllRecord or of a search; SearchHistory returns it
        /// unchanged when the chosen option runs no query.
        /// </summary>
        private DataTable m_HistoryDataTable;
        /// <summary>
        /// Record written by SaveCurrentHistoryRecord; it starts as an empty HistoryRecord, so it
        /// is non-null until a caller assigns null.
        /// </summary>
        private HistoryRecord m_CurrentHistoryRecord = new HistoryRecord();

        public bool UseDatabase
        {
            get { return m_bUseDatabase; }
            set { m_bUseDatabase = value; }
        }
        public LimitCountReachedBehavior RemainCountReachedBehavior
        {
            get { return m_RemainCountReachedBehavior; }
            set { m_RemainCountReachedBehavior = value; }
        }
        public int RemainItemCount
        {
            get { return m_nRemainItemCount; }
            set { m_nRemainItemCount = value; }
        }
        public DatabaseLimitationType DatabaseSaveLimitationType
        {
            get { return m_DatabaseSaveLimitationType; }
            set { m_DatabaseSaveLimitationType = value; }
        }
        public LimitSizeReachedBehavior SizeLimitReachedBehavior
        {
            get { return m_SizeLimitReachedBehavior; }
            set { m_SizeLimitReachedBehavior = value; }
        }
        public RetentionPeriod DatabaseRetentionPeriod
        {
            get { return m_RetentionPeriod; }
            set { m_RetentionPeriod = value; }
        }
        public int UserPeriodDays
        {
            get { return m_nUserPeriodDays; }
            set { m_nUserPeriodDays = value; }
        }
        public int SizeOfDatabaseLimit
        {
            get { return m_nSizeOfDatabaseLimit; }
            set { m_nSizeOfDatabaseLimit = value; }
        }
        public DataTable PrintHistory
        {
            get { return m_HistoryDataTable; }
            set { m_HistoryDataTable = value; }
        }
        public bool PrintOptionSave
        {
            get { return m_bIncludePrintOption; }
            set { m_bIncludePrintOption = value; }
        }
        public bool DatabaseConnected
        {
            // Tests only whether a connection object exists, not whether it is open, so it stays
            // true after DisConnectDatabase closes the connection.
            get { if (m_SQLiteConnection == null) return false; else return true; }
        }
        public HistoryRecord CurrentHistoryRecord
        {
            get { return m_CurrentHistoryRecord; }
            set { m_CurrentHistoryRecord = value; }
        }
        #endregion

        #region Database Management
        /// <summary>
        /// Connect Database using default path
        /// </summary>
        /// <returns></returns>
        internal bool ConnectDatabase()
        {
            return ConnectDatabase(m_strDefaultDatabaseFilePath);
        }

        /// <summary>
        /// Connect Database using selected path/Create DB automatically when there
        /// is no db file in the path., if problem in the db file, backup and create new empty db.
        /// </summary>
        /// <param name="strFullFilePath"></param>
        /// <returns></returns>
        internal bool ConnectDatabase(string strFullFilePath)
        {
            try
            {
                // A missing file is created with all three tables. An existing file is checked
                // and, if its schema differs from what the current settings classes would produce,
                // it is moved aside and recreated empty.
                if (!File.Exists(strFullFilePath))// if there is no file in the path -> Create DB
                {
                    CreateDefaultDatabase(strFullFilePath);
                }
                else
                {
                    if (!CheckTableIntegrity(strFullFilePath))
                    {
                        WinUtil.ShowMessageBoxParentReturnResult("Database is not correct. it will be re-generated.",
                            "warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // Reached only after the user has been warned; a failed backup or rebuild
                        // ends the connect attempt with false.
                        if (!BackupAndMakeNewDatabase(strFullFilePath))
                        {
                            WinUtil.ShowMessageBoxParent("Database Create failed.");
                            return false;
                        }
                    }
                }
                // A new connection replaces whatever CheckTableIntegrity or CreateDefaultTable
                // left in the field. This connection string does not turn foreign keys on, and
                // SQLite leaves them off by default, so the ON DELETE CASCADE clauses do not act
                // and the delete methods remove child rows themselves.
                m_SQLiteConnection = new SQLiteConnection();
                m_SQLiteConnection.ConnectionString =
                            string.Format("Data Source={0};Version=3;", strFullFilePath);
                m_SQLiteConnection.Open();
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including an open error, is logged and reported as false; the field
                // may then hold an unopened connection, which DatabaseConnected still counts as
                // connected.
                HyTrace.WriteLine(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// DisConnect database file using m_SQLiteConnection instance
        /// </summary>
        /// <returns></returns>
        internal bool DisConnectDatabase()
        {
            try
            {
                // Closes but keeps the object, so queries fail until ConnectDatabase runs again;
                // with no connection object this still returns true.
                if (m_SQLiteConnection != null)
                { m_SQLiteConnection.Close(); }
                return true;
            }
            catch (Exception ex)
            {
                HyTrace.WriteLine(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Manage database file and tables as a default description
        /// </summary>
        /// <param name="strFilePath"></param>
        /// <returns></returns>
        internal bool CreateDefaultDatabase(string strFilePath)
        {
            // Stops at the first failing step: without a file, no tables are made.
            if (!CreateDatabaseFile(strFilePath))
                return false;
            if (!CreateDefaultTable(strFilePath))
                return false;
            return true;
        }

        /// <summary>
        /// Create database file in selected path.
        /// </summary>
        /// <param name="strFilePath"></param>
        /// <returns></returns>
        internal bool CreateDatabaseFile(string strFilePath)
        {
            Boolean blnCreateOk = false;
            try
            {
                // CreateFile writes a new empty SQLite file at the path; the existence check that
                // follows decides the result.
                SQLiteConnection.CreateFile(strFilePath);
                if (File.Exists(strFilePath))
                { blnCreateOk = true; }
                else
                { blnCreateOk = false; }
            }
            catch (Exception ex)
            {
                // Errors are logged and the method returns false instead of throwing.
                HyTrace.WriteLine("Could not create database file: " +
                                                strFilePath + "\n\n" + ex.Message, "Database Creation Error");
            }
            return blnCreateOk;
        }

        /// <summary>
        /// if confict between current table and stardard table,
        /// existing db file will be backup as a date format data
        /// and creating new empty db file.
        /// </summary>
        /// <param name="strFileName"></param>
        /// <returns></returns>
        private bool BackupAndMakeNewDatabase(string strFileName)
        {
            try
            {
                FileInfo fInfo = new FileInfo(strFileName);
                string strFileExt = fInfo.Extension;
                // Builds the backup name by replacing the extension with .D and appending the
                // first free number: for PrintHistory.dat it tries PrintHistory.D0, then
                // PrintHistory.D1, and so on. A path with no extension hands Replace an empty
                // string, which throws and lands in the catch.
                string strBackUp = strFileName.Replace(strFileExt, ".D");
                bool bLoop = true;
                int nIndex = 0;
                // Each pass only tests whether the file exists, so the number of existing backups
                // bounds the loop.
                while (bLoop)
                {
                    if (!File.Exists(strBackUp + nIndex.ToString()))// search file and set file name
                    {
                        strBackUp += nIndex.ToString();
                        break;
                    }
                    else
                    {
                        nIndex++;
                    }
                }
                // Moving rather than copying frees the original path, so CreateDefaultDatabase can
                // write a new file there.
                File.Move(strFileName, strBackUp); //backup and change file name in one step.
                // True here means the old file was moved; a failure while creating the tables is
                // only logged inside CreateDefaultTable.
                CreateDefaultDatabase(strFileName);
                return true;
            }
            catch (Exception ex)
            {
                HyTrace.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Check the integrity of the Default File
        /// History DB table specification changed
        /// on 2015/03/12.
        /// </summary>
        private bool CheckTableIntegrity(string strFileName)
        {
            try
            {
                // Opens its own connection with foreign keys on, reads the schema list and closes
                // it before returning, so ConnectDatabase must open the working connection again.
                m_SQLiteConnection = new SQLiteConnection();
                m_SQLiteConnection.ConnectionString = string.Format("Data Source={0};Version=3;foreign keys=true", strFileName);
                m_SQLiteConnection.Open();
                SQLiteCommand sqlcmd = new SQLiteCommand(m_SQLiteConnection);
                // GetSchema("Tables") yields one row per table, holding its name and the CREATE
                // statement text stored in the file.
                DataTable dtTable = m_SQLiteConnection.GetSchema("Tables");
                // A valid file holds exactly four tables: the three history tables and
                // sqlite_sequence, which SQLite adds for the AUTOINCREMENT key of History_Common.
                // Any other count fails at once.
                if (dtTable.Rows.Count != 4)
                {
                    if (m_SQLiteConnection.State == ConnectionState.Open)
                    { m_SQLiteConnection.Close(); }
                    return false;
                }
                bool bChecked = true;
                // These expected statements must match the ones CreateDefaultTable executes, text
                // for text apart from letter case and outer whitespace, because SQLite stores each
                // CREATE statement as written. Editing one side without the other makes every
                // existing file fail the check and get rebuilt.
                string strHistoryCommonTable = "CREATE TABLE History_Common"
                                + "(idx INTEGER PRIMARY KEY AUTOINCREMENT, PrintDate DateTime, FileName varchar(255), ModelName varchar(255), "
                                + "Company varchar(255) , Department varchar(255),Person varchar(50), "
                                + "SliceEngineVersion varchar(50), CubicreatorVersion varchar(50) , FirmwareVersion varchar(50))";

                string strHistoryResultTable = "CREATE TABLE History_Result"
                                + "(idx int, MaterialCostLength varchar(50), MaterialCostWeight varchar(50),ExpectedTime varchar(30), "
                                + "ElapsedTime varchar(30), PrintStartTime DateTime,PrintEndTime DateTime, PrintImage BLOB, "
                                + "FOREIGN KEY(idx) REFERENCES History_Common(idx) ON DELETE CASCADE)";

                string strSQLiteSequenceTable = "CREATE TABLE sqlite_sequence(name,seq)";

                // The PrintOption definition is rebuilt from the current property lists of the
                // filament, device and print-setting objects. Adding, removing or retyping a
                // mappable property therefore changes the expected text, and existing files are
                // then backed up and replaced.
                string strPrintOptionTable = "CREATE TABLE History_PrintOption(idx int,";
                /// 2015-03-12  PrintOption columns are added from new parameter class object
                /// to both "Create Default History DB" and current history db.
                foreach (PropertyInfo p in HyPrintSettingManager
                    .GetInstance().LeftExtruderFilament.GetType().GetProperties())
                {
                    // Only properties with a SQLite mapping become columns, each followed by a
                    // comma because the print-setting columns always come after them.
                    strPrintOptionTable += TypeToStringForSQLite(p.PropertyType) != string.Empty ? p.Name + " " + TypeToStringForSQLite(p.PropertyType) + "," : "";
                }
                foreach (PropertyInfo p in HyPrintSettingManager
                    .GetInstance().SelectedDevice.GetType().GetProperties())
                {
                    strPrintOptionTable += TypeToStringForSQLite(p.PropertyType) != string.Empty ? p.Name + " " + TypeToStringForSQLite(p.PropertyType) + "," : "";
                }
                PropertyInfo[] paramList = HyPrintSettingManager
                            .GetInstance().CurrentPrintSetting.GetType().GetProperties();

                // The last print-setting property closes the statement with the foreign key
                // clause. Example: with settings Speed (int) and LayerThickness (float), the tail
                // reads Speed int,LayerThickness varchar(50),FOREIGN KEY(idx) REFERENCES
                // History_Common(idx) ON DELETE CASCADE).
                for (int i = 0; i < paramList.Length; i++)
                {
                    PropertyInfo p = paramList[i];
                    if (TypeToStringForSQLite(p.PropertyType) != string.Empty)
                    {
                        strPrintOptionTable += p.Name + " " + TypeToStringForSQLite(p.PropertyType);
                        if (i != paramList.Length - 1)
                        {
                            strPrintOptionTable += ",";
                        }
                        else
                        {
                            strPrintOptionTable += ",FOREIGN KEY(idx) REFERENCES History_Common(idx) ON DELETE CASCADE)";
                        }
                    }
                    else if (i == paramList.Length - 1)
                    {
                        strPrintOptionTable += ",FOREIGN KEY(idx) REFERENCES History_Common(idx) ON DELETE CASCADE)";
                    }
                }
                // Two flags per table, one for presence and one for a matching definition; all
                // eight must end true for the file to pass.
                Dictionary<string, bool> standardTableShape = new Dictionary<string, bool>();

                standardTableShape.Add("History_Common_Table_int", false);
                standardTableShape.Add("History_Common_Column_int", false);
                standardTableShape.Add("History_PrintOption_Table_int", false);
                standardTableShape.Add("History_PrintOption_Column_int", false);
                standardTableShape.Add("History_Result_Table_int", false);
                standardTableShape.Add("History_Result_Column_int", false);
                standardTableShape.Add("sqlite_sequence_Table_int", false);
                standardTableShape.Add("sqlite_sequence_Column_int", false);
                string strTable_Name = string.Empty;
                string strTable_Definition = strHistoryCommonTable;
                foreach (DataRow dr in dtTable.Rows)
                {
                    // Names and definitions are trimmed before comparing, but whitespace inside a
                    // statement still has to match exactly.
                    strTable_Name = Convert.ToString(dr["TABLE_NAME"]).Trim();
                    strTable_Definition = Convert.ToString(dr["TABLE_DEFINITION"]).Trim();
                    switch (strTable_Name)
                    {
                        case "History_Common":
                            standardTableShape["History_Common_Table_int"] = true;
                            if (!string.Equals(strTable_Definition, strHistoryCommonTable, StringComparison.CurrentCultureIgnoreCase))
                            {
                                break;
                            }
                            standardTableShape["History_Common_Column_int"] = true;
                            break;
                        case "History_PrintOption":
                            standardTableShape["History_PrintOption_Table_int"] = true;
                            if (!string.Equals(strTable_Definition, strPrintOptionTable, StringComparison.CurrentCultureIgnoreCase))
                            {
                                break;
                            }
                            standardTableShape["History_PrintOption_Column_int"] = true;
                            break;
                        case "History_Result":
                            standardTableShape["History_Result_Table_int"] = true;
                            if (!string.Equals(strTable_Definition, strHistoryResultTable, StringComparison.CurrentCultureIgnoreCase))
                            {
                                break;
                            }
                            standardTableShape["History_Result_Column_int"] = true;
                            break;
                        case "sqlite_sequence":
                            standardTableShape["sqlite_sequence_Table_int"] = true;
                            if (!string.Equals(strTable_Definition, strSQLiteSequenceTable, StringComparison.CurrentCultureIgnoreCase))
                            {
                                break;
                            }
                            standardTableShape["sqlite_sequence_Column_int"] = true;
                            break;
                        // Unknown tables set no flag; because the count is fixed at four, any
                        // extra table leaves some expected flag false.
                        default:
                            break;
                    }
                }
                foreach (bool boolItem in standardTableShape.Values)
                {
                    // ANDs all eight flags, so a single missing table or differing definition
                    // fails the check.
                    bChecked &= boolItem;
                }
                m_SQLiteConnection.Close();
                return bChecked;
            }
            catch (Exception ex)
            {
                // Any exception, such as a file that is not a readable database, makes the check
                // report false, which leads ConnectDatabase to back up and rebuild the file.
                if (m_SQLiteConnection.State == ConnectionState.Open)
                { m_SQLiteConnection.Close(); }
                HyTrace.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Create default database table for history record.
        /// 2013.02.20 : FOREIGN KEY clause added. to "DELETE" child tables automatically.
        /// 2015-03-12 history table for print option columns are from parameter class as properties
        /// </summary>
        /// <param name="strFilePath"></param>
        /// <returns></returns>
        internal bool CreateDefaultTable(string strFilePath)
        {
            try
            {
                // Uses its own connection with foreign keys on and closes it at the end;
                // ConnectDatabase opens the working connection afterwards.
                m_SQLiteConnection = new SQLiteConnection();
                m_SQLiteConnection.ConnectionString = string.Format("Data Source={0};Version=3;foreign keys=true", strFilePath);
                m_SQLiteConnection.Open();
                SQLiteCommand sqlcmd = new SQLiteCommand(m_SQLiteConnection);

                // Must stay identical to strHistoryCommonTable in CheckTableIntegrity. The
                // AUTOINCREMENT key makes SQLite create sqlite_sequence, which GetLatestIndex
                // reads.
                sqlcmd.CommandText = "CREATE TABLE History_Common" +
                                "(idx INTEGER PRIMARY KEY AUTOINCREMENT, PrintDate DateTime, FileName varchar(255), ModelName varchar(255), " +
                                "Company varchar(255) , Department varchar(255),Person varchar(50), " +
                                "SliceEngineVersion varchar(50), CubicreatorVersion varchar(50) , FirmwareVersion varchar(50))";
                sqlcmd.ExecuteNonQuery();

                /// 2015-03-12  PrintOption columns are added from new parameter class object
                /// to both "Create Default History DB" and current history db.
                sqlcmd.CommandText = "CREATE TABLE History_PrintOption(idx int,";
                // Built by the same loops and type mapping as the expected statement in
                // CheckTableIntegrity, so a freshly created file passes that check while the
                // settings classes stay the same.
                foreach (PropertyInfo p in HyPrintSettingManager
                    .GetInstance().LeftExtruderFilament.GetType().GetProperties())
                {
                    sqlcmd.CommandText += TypeToStringForSQLite(p.PropertyType) != string.Empty ? p.Name + " " + TypeToStringForSQLite(p.PropertyType) + "," : "";
                }
                foreach (PropertyInfo p in HyPrintSettingManager
                    .GetInstance().SelectedDevice.GetType().GetProperties())
                {
                    sqlcmd.CommandText += TypeToStringForSQLite(p.PropertyType) != string.Empty ? p.Name + " " + TypeToStringForSQLite(p.PropertyType) + "," : "";
                }
                PropertyInfo[] paramList = HyPrintSettingManager
                            .GetInstance().CurrentPrintSetting.GetType().GetProperties();

                for (int i = 0; i < paramList.Length; i++)
                {
                    PropertyInfo p = paramList[i];
                    if (TypeToStringForSQLite(p.PropertyType) != string.Empty)
                    {
                        sqlcmd.CommandText += p.Name + " " + TypeToStringForSQLite(p.PropertyType);
                        if (i != paramList.Length - 1)
                        {
                            sqlcmd.CommandText += ",";
                        }
                        else
                        {
                            sqlcmd.CommandText += ",FOREIGN KEY(idx) REFERENCES History_Common(idx) ON DELETE CASCADE)";
                        }
                    }
                    else if (i == paramList.Length - 1)
                    {
                        sqlcmd.CommandText += ",FOREIGN KEY(idx) REFERENCES History_Common(idx) ON DELETE CASCADE)";
                    }
                }
                // A failure here skips History_Result, and the file then fails the four-table
                // check on the next connect.
                sqlcmd.ExecuteNonQuery();

                // Must match strHistoryResultTable in CheckTableIntegrity. PrintImage holds the
                // thumbnail bytes written by AddHistoryRecord.
                sqlcmd.CommandText = "CREATE TABLE History_Result" +
                                "(idx int, MaterialCostLength varchar(50), MaterialCostWeight varchar(50),ExpectedTime varchar(30), " +
                                "ElapsedTime varchar(30), PrintStartTime DateTime,PrintEndTime DateTime, PrintImage BLOB, " +
                                "FOREIGN KEY(idx) REFERENCES History_Common(idx) ON DELETE CASCADE)";
                sqlcmd.ExecuteNonQuery();
                m_SQLiteConnection.Close();
            }
            catch (Exception ex)
            {
                // Closes the connection and reports false; any tables already created stay in the
                // file.
                if (m_SQLiteConnection != null) m_SQLiteConnection.Close();
                HyTrace.WriteLine(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Column types for reflected properties: string becomes varchar(255), float varchar(50),
        /// and bool, int and uint all become int. Any other type returns an empty string, which
        /// every caller treats as "skip this property", so such a property gets neither a column
        /// nor a value.
        /// </summary>
        private string TypeToStringForSQLite(Type type)
        {
            string strResult = string.Empty;
            if (type == typeof(string))
            {
                strResult = "varchar(255)";
            }
            else if (type == typeof(float))
            {
                strResult = "varchar(50)";
            }
            else if (type == typeof(bool))
            {
                strResult = "int";
            }
            else if (type == typeof(int))
            {
                strResult = "int";
            }
            else if (type == typeof(uint))
            {
                strResult = "int";
            }
            return strResult;
        }

        private System.Data.DbType ToSqlDbType(Type type)
        {
            // Parameter types for the query helpers. The first matching branch wins, so a long,
            // such as the idx from GetLatestIndex, is bound as Int32. Unlisted types fall back to
            // AnsiString, and TimeSpan values are sent as text.
            System.Data.DbType fieldType = System.Data.DbType.AnsiString;
            if (type == typeof(string))
            {
                fieldType = System.Data.DbType.AnsiString;
            }
            // int is changed as int32 
            // int is changed longlong as int64 2013/08/12 final ver
            else if (type == typeof(long)) { fieldType = System.Data.DbType.Int32; }
            else if (type == typeof(float)) { fieldType = System.Data.DbType.Single; }
            else if (type == typeof(bool)) { fieldType = System.Data.DbType.Int32; }
            else if (type == typeof(int)) { fieldType = System.Data.DbType.Int32; }
            else if (type == typeof(long)) { fieldType = System.Data.DbType.Int64; }
            else if (type == typeof(uint)) { fieldType = System.Data.DbType.UInt32; }
            else if (type == typeof(DateTime)) { fieldType = System.Data.DbType.DateTime; }
            else if (type == typeof(TimeSpan)) { fieldType = System.Data.DbType.AnsiString; }
            else if (type == typeof(Byte[]))
            {
                fieldType = System.Data.DbType.Binary;
            }
            return fieldType;
        }

        /// <summary>
        /// try to send SQL Messages to current Database
        /// with opetional parameters
        /// SYNTAX FAILSE - STOP PROCESS
        /// ADD Parameters should be "@" prefix before every Parameter
        /// </summary>
        /// <param name="strSQL"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        internal bool QuaerySQLMessage(string strSQL, object[] parameters)
        {
            try
            {
                // Runs on the shared connection, so ConnectDatabase must have succeeded first.
                // Each value binds to @param0, @param1 and so on in array order, so the SQL must
                // use exactly those names.
                SQLiteCommand cmd = new SQLiteCommand(strSQL, m_SQLiteConnection);
                SQLiteParameter param = new SQLiteParameter();
                if (parameters != null)
                {
                    for (int i = 0; i < parameters.Length; i++)
                    {
                        // A null element makes GetType throw; the catch turns that into false. The
                        // result-returning overload sends DBNull instead.
                        param = new SQLiteParameter("@param" + i, ToSqlDbType(parameters[i].GetType()));
                        param.Value = parameters[i];
                        cmd.Parameters.Add(param);
                    }
                }
                // Syntax and constraint errors are logged and reported as false rather than
                // thrown.
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                HyTrace.WriteLine(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Send SQL Message to current Database with returning data
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        internal DataTable QuerySQLMessageWithResult(string strSQL)
        {
            DataTable dt = new DataTable();
            // There is no catch here: errors from Fill reach the caller, which is why GetItemCount
            // wraps its call.
            SQLiteDataAdapter da = new SQLiteDataAdapter(strSQL, m_SQLiteConnection);
            if (da != null)
            { da.Fill(dt); }
            return dt;
        }

        /// <summary>
        /// Send SQL Message to current Database with "@param" prefixed parameters and returning data
        /// </summary>
        /// <param name="strSQL"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        internal DataTable QuerySQLMessageWithResult(string strSQL, object[] parameters)
        {
            DataTable dt = new DataTable();
            SQLiteDataAdapter da = new SQLiteDataAdapter(strSQL, m_SQLiteConnection);
            if (parameters != null)
            {
                for (int i = 0; i < parameters.Length; i++)
                {
                    // Null values are bound as AnsiString carrying DBNull, so they act as SQL NULL
                    // instead of throwing.
                    SQLiteParameter param = new SQLiteParameter("@param" + i,
                        parameters[i] == null ? System.Data.DbType.AnsiString : ToSqlDbType(parameters[i].GetType()));
                    param.Value = parameters[i] ?? DBNull.Value;
                    da.SelectCommand.Parameters.Add(param);
                }
            }
            da.Fill(dt);
            return dt;
        }

        /// <summary>
        /// Check DB for Limitation
        /// if Limitation over the Setting &
        /// if SizeLimitationReachedBehavior is  set to Delete Oldest  
        /// Delete oldest Item
        /// </summary>
        /// <param name="bHandleLimitReachedBehavior"></param>
        /// <returns></returns>
        internal bool CheckLimitation(bool bHandleLimitReachedBehavior)
        { // occured when read or write db 
            try
            {
                // Runs before each insert in AddHistoryRecord. As written, only the ItemCount
                // branch deletes anything; every other branch ends by returning true.
                switch (m_DatabaseSaveLimitationType)
                {
                    case DatabaseLimitationType.None:
                        return true; // pass through everytime
                    case DatabaseLimitationType.TimeLimited:
                        switch (m_RetentionPeriod)
                        {
                            case RetentionPeriod.Day: break;
                            case RetentionPeriod.Month: break;
                            case RetentionPeriod.QuaterOfYear: break;
                            case RetentionPeriod.HalfOfYear: break;
                            case RetentionPeriod.Year: break;
                            case RetentionPeriod.User: break;
                            case RetentionPeriod.None: return true;
                            default: break;
                        }
                        break;
                    case DatabaseLimitationType.FileSize:
                        if (GetDatabaseSize() <= m_nSizeOfDatabaseLimit) return true; //Ok Continue
                        break;
                    case DatabaseLimitationType.ItemCount:
                        // if Item Count over m_dReamainItemCount   while loop
                        if (GetItemCount() >= m_nRemainItemCount)
                        {
                            do
                            {
                                // A failed delete stops trimming and blocks the insert.
                                if (!DeleteOldestItem()) return false;
                            } while (GetItemCount() >= Math.Max(m_nRemainItemCount, 1));
                            return true; // all Process well done
                        }
                        // When Continue not reach the m_nRemainItemcount
                        return true;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                HyTrace.WriteLine("DBmanager : fail to check limitation " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Load All data to m_HistoryrDataTable
        /// </summary>
        /// <param name="strFilePath"></param>
        /// <returns></returns>
        internal bool LoadAllRecord(string strFilePath)
        {
            // ConnectDatabase may create, or back up and recreate, the file at this path before
            // anything is read.
            if (!ConnectDatabase(strFilePath))
                return false;


            string datacommand;
            datacommand = "SELECT * FROM History_Common";
            // Loads only History_Common columns; the result replaces any earlier search result.
            m_HistoryDataTable = QuerySQLMessageWithResult(datacommand);
            // Closes the connection again, so later queries need a new ConnectDatabase.
            DisConnectDatabase();
            return true;
        }

        /// <summary>
        /// Save Current History Record to DB
        /// </summary>
        /// <returns></returns>
        internal bool SaveCurrentHistoryRecord()
        {
            // Writes m_CurrentHistoryRecord through the same path as any other record.
            return AddHistoryRecord(CurrentHistoryRecord);
        }

        /// <summary>
        /// History recode is sticked by index number with Common, Result, PrintOption
        /// </summary>
        /// <param name="hr"></param>
        /// <returns></returns>
        internal bool AddHistoryRecord(HistoryRecord hr)
        {
            // May first delete the oldest records to stay within the item limit; if trimming
            // fails, nothing is inserted.
            if (!CheckLimitation(true))
                return false;
            object[] objParams = null;
            List<object> lstParams = new List<object>();
            // Values bind to @param0 through @param8 in the same order as the column list below.
            objParams = new object[9];
            objParams[0] = hr.PrintDate;
            objParams[1] = hr.FileName;
            objParams[2] = hr.ModelName;
            objParams[3] = hr.Company;
            objParams[4] = hr.Department;
            objParams[5] = hr.Person;
            objParams[6] = hr.SliceEngineVersion;
            objParams[7] = hr.CubicreatorVersion;
            objParams[8] = hr.FirmwareVersion;

            string strSQL = "INSERT INTO History_Common (PrintDate, FileName,ModelName, Company, "
                            + "Department , Person, SliceEngineVersion,CubicreatorVersion, FirmwareVersion) "
                            + "VALUES (@param0,@param1,@param2,@param3,@param4,@param5,@param6,@param7,@param8)";
            if (!QuaerySQLMessage(strSQL, objParams))
                return false;
            // Reads the idx SQLite just assigned to the History_Common row; both child rows are
            // written with it, which is what links the three tables.
            long nLatestIndex = GetLatestIndex();
            // Column names come from the property names of the record's FilamentProfile,
            // DeviceProfile and PrintSetting, filtered by the same mapping as the CREATE
            // statement. They match the schema as long as these objects have the same types as the
            // ones HyPrintSettingManager supplied when the table was created.
            strSQL = "INSERT INTO History_PrintOption (idx ,";
            lstParams.Add(nLatestIndex);
            foreach (PropertyInfo p in hr.FilamentProfile.GetType().GetProperties())
            {
                strSQL += TypeToStringForSQLite(p.PropertyType) != string.Empty ? p.Name + "," : "";
                if (TypeToStringForSQLite(p.PropertyType) != string.Empty)
                {
                    if (p.PropertyType == typeof(bool))
                    {
                        // bool values are stored as 1 or 0 to fit the int column.
                        lstParams.Add((bool)p.GetValue(hr.FilamentProfile, null) ? 1 : 0);
                    }
                    else
                    {
                        lstParams.Add(p.GetValue(hr.FilamentProfile, null));
                    }
                }
            }

            foreach (PropertyInfo p in hr.DeviceProfile.GetType().GetProperties())
            {
                strSQL += TypeToStringForSQLite(p.PropertyType) != string.Empty ? p.Name + "," : "";
                if (TypeToStringForSQLite(p.PropertyType) != string.Empty)
                {
                    if (p.PropertyType == typeof(bool))
                    { lstParams.Add((bool)p.GetValue(hr.DeviceProfile, null) ? 1 : 0); }
                    else
                    { lstParams.Add(p.GetValue(hr.DeviceProfile, null)); }
                }
            }
            PropertyInfo[] paramList = hr.PrintSetting.GetType().GetProperties();

            // The last print-setting property closes the column list with ")"; the parameter list
            // follows the same order as the names, starting with idx.
            for (int i = 0; i < paramList.Length; i++)
            {
                PropertyInfo p = paramList[i];
                if (TypeToStringForSQLite(p.PropertyType) != string.Empty)
                {
                    if (i != paramList.Length - 1)
                    {
                        strSQL += p.Name + ",";
                    }
                    else
                    {
                        strSQL += p.Name + ")";
                    }
                    if (p.PropertyType == typeof(bool))
                    {
                        lstParams.Add((bool)p.GetValue(hr.PrintSetting, null) ? 1 : 0);
                    }
                    else
                    {
                        lstParams.Add(p.GetValue(hr.PrintSetting, null));
                    }
                }
                else if (i == paramList.Length - 1)
                {
                    strSQL += ")";
                }
            }
            // The parameter count now equals the column count: idx plus every mapped property.
            objParams = new object[lstParams.Count];
            lstParams.CopyTo(objParams);

            strSQL += " VALUES (";
            // Example: idx and three mapped properties produce VALUES
            // (@param0,@param1,@param2,@param3).
            for (int i = 0; i < objParams.Length; i++)
            {
                if (i != objParams.Length - 1)
                {
                    strSQL += "@param" + i + ",";
                }
                else
                {
                    strSQL += "@param" + i + ")";
                }
            }
            QuaerySQLMessage(strSQL, objParams);

            // GetThumbnailImage requires an abort delegate; ThumbnailCallback returns false, so
            // generation is never aborted.
            Image.GetThumbnailImageAbort myCallback = new Image.GetThumbnailImageAbort(ThumbnailCallback);
            // The target size comes from WinUtil.GetScaledImageSize, given a 320 by 240 box and
            // the preview's own size. A null PrintPreviewImage throws here with no catch in this
            // method, and the rows already inserted above remain.
            Size size = WinUtil.GetScaledImageSize(new Size(320, 240), hr.PrintPreviewImage.Size);
            Image thumb = hr.PrintPreviewImage.GetThumbnailImage(size.Width, size.Height, myCallback, IntPtr.Zero);

            objParams = new object[8];
            objParams[0] = nLatestIndex;
            objParams[1] = hr.MaterialCostLength;
            objParams[2] = hr.MaterialCostWeight;
            objParams[3] = hr.ExpectedPrintTime;
            objParams[4] = hr.ElapsedTime;
            objParams[5] = hr.PrintStart;
            objParams[6] = hr.PrintEnd;
            // The thumbnail is stored as BMP bytes in the PrintImage BLOB column.
            objParams[7] = WinUtil.ImageToByte(thumb, ImageFormat.Bmp);

            strSQL = "INSERT INTO History_Result (idx , MaterialCostLength , MaterialCostWeight "
                            + " ,ExpectedTime , ElapsedTime , PrintStartTime "
                            + " ,PrintEndTime , PrintImage "
                            + ") VALUES (@param0,@param1,@param2,@param3,@param4,@param5,@param6,@param7)";
            QuaerySQLMessage(strSQL, objParams);


            return true;
        }

        /// <summary>
        /// Delete history Record through index
        /// </summary>
        /// <param name="idx"></param>
        /// <returns></returns>
        internal bool DeleteHistoryRecord(int idx)
        {
            // delete result table
            string strSQL = string.Format("DELETE FROM History_Result WHERE idx={0}", idx);
            // Children go first and the parent last. The working connection does not enable
            // foreign keys, so each table is cleared explicitly. Any failure stops the sequence,
            // which can leave later tables, including the parent row, untouched.
            if (!QuaerySQLMessage(strSQL, null))
            { return false; }
            // delete Print Option Table
            strSQL = string.Format("DELETE FROM History_PrintOption WHERE idx={0}", idx);
            if (!QuaerySQLMessage(strSQL, null))
            { return false; }
            // delete Common Table History
            strSQL = string.Format("DELETE FROM History_Common WHERE idx={0}", idx);
            if (!QuaerySQLMessage(strSQL, null))
            { return false; }
            return true;
        }

        /// <summary>
        /// Delete History Row search CaseBy and OperatorParanters
        /// Only value parameters 
        /// </summary>
        /// <param name="param"></param>
        /// <param name="op"></param>
        /// <param name="oValue"></param>
        /// <returns></returns>
        internal bool DeleteHistoryRecordByParameter(DeleteParameter param, OperatorParameter op, object oValue)
        {
            try
            {
                string strSQL = string.Empty;
                bool bSuccess = true;
                switch (param)
                {
                    case DeleteParameter.None:
                        return true;
                    case DeleteParameter.Index:
                        // A value that is not a boxed int makes this cast throw; the catch reports
                        // false.
                        int nIndex = (int)oValue;
                        switch (op)
                        {
                            case OperatorParameter.Equal:
                                return DeleteHistoryRecord(nIndex);
                            case OperatorParameter.Above:
                                // The string is formatted twice: this pass fills in the index and
                                // turns {1} into a literal {0}, and the later pass inserts the
                                // table name. With nIndex 5 and Above, the template is DELETE FROM
                                // {0} WHERE idx > 5, which then becomes DELETE FROM History_Result
                                // WHERE idx > 5.
                                strSQL = string.Format("DELETE FROM {1} WHERE idx > {0}", nIndex, "{0}");
                                break;
                            case OperatorParameter.Less:
                                strSQL = string.Format("DELETE FROM {1} WHERE idx < {0}", nIndex, "{0}");
                                break;
                            case OperatorParameter.GreaterOrEqual:
                                strSQL = string.Format("DELETE FROM {1} WHERE idx >= {0}", nIndex, "{0}");
                                break;
                            case OperatorParameter.LessOrEqual:
                                strSQL = string.Format("DELETE FROM {1} WHERE idx <= {0}", nIndex, "{0}");
                                break;
                            default:
                                HyTrace.WriteLine("DBmanager : incorrect OperationParameter.");
                                return false;
                        }
                        // All three deletes run even if one fails, and the results are ANDed. The
                        // order is children first, parent last.
                        bSuccess &= QuaerySQLMessage(string.Format(strSQL, "History_Result"), null);
                        bSuccess &= QuaerySQLMessage(string.Format(strSQL, "History_PrintOption"), null);
                        bSuccess &= QuaerySQLMessage(string.Format(strSQL, "History_Common"), null);
                        return bSuccess;
                    case DeleteParameter.ByDate:
                        DateTime dtime = (DateTime)oValue;
                        string strStart = string.Empty;
                        string strEnd = string.Empty;
                        // A date later than now throws, and the catch reports false.
                        if (dtime > DateTime.Now || dtime < new DateTime(0))
                        {
                            throw new Exception("System Time Error.");
                        }
                        switch (op)
                        {
                            case OperatorParameter.Equal:
                                // Equal covers the whole calendar day of the value, from 00:00:00
                                // to 23:59:59.
                                strStart = ConvertDateTimeToISO8601(new DateTime(dtime.Year, dtime.Month, dtime.Day, 0, 0, 0));
                                strEnd = ConvertDateTimeToISO8601(new DateTime(dtime.Year, dtime.Month, dtime.Day, 23, 59, 59));
                                break;
                            case OperatorParameter.Above:
                                // Above and GreaterOrEqual build the same range, from the value up
                                // to now, because BETWEEN includes both ends.
                                strStart = ConvertDateTimeToISO8601(dtime);
                                strEnd = ConvertDateTimeToISO8601(DateTime.Now);
                                break;
                            case OperatorParameter.Less:
                                // Less ends one second before that day's midnight start, so the
                                // day itself is excluded; LessOrEqual below includes it up to
                                // 23:59:59.
                                strStart = ConvertDateTimeToISO8601(new DateTime(0));
                                strEnd = ConvertDateTimeToISO8601(new DateTime(dtime.Year, dtime.Month, dtime.Day, 0, 0, 0).AddSeconds(-1));
                                break;
                            case OperatorParameter.GreaterOrEqual:
                                strStart = ConvertDateTimeToISO8601(dtime);
                                strEnd = ConvertDateTimeToISO8601(DateTime.Now);
                                break;
                            case OperatorParameter.LessOrEqual:
                                strStart = ConvertDateTimeToISO8601(new DateTime(0));
                                strEnd = ConvertDateTimeToISO8601(new DateTime(dtime.Year, dtime.Month, dtime.Day, 23, 59, 59));
                                break;
                            default:
                                HyTrace.WriteLine("DBmanager : incorrect OperationParameter.");
                                return false;
                        }
                        // datetime() normalises PrintDate into yyyy-MM-dd HH:mm:ss text, which
                        // sorts in time order when compared with the strings from
                        // ConvertDateTimeToISO8601.
                        strSQL = string.Format("SELECT idx FROM History_Common WHERE datetime(PrintDate) BETWEEN '{0}' AND '{1}' ",
                                        strStart, strEnd);
                        DataTable dt = QuerySQLMessageWithResult(strSQL);
                        // Each matching record is deleted from all three tables; every row is
                        // tried and the results are ANDed.
                        foreach (DataRow dr in dt.Rows)
                        {
                            bSuccess &= DeleteHistoryRecord(Convert.ToInt32(dr["idx"]));
                        }
                        return bSuccess;
                    default:
                        HyTrace.WriteLine("DBmanager : incorrect DeleteParameter.");
                        return false;
                }
            }
            catch (Exception ex)
            {
                HyTrace.WriteLine("DBmanager : fail to delete history record" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Delete Every Record
        /// </summary>
        /// <returns></returns>
        internal bool DeleteAllRecord()
        {
            // DELETE ALL Result table
            string strSQL = string.Format("DELETE FROM History_Result");
            // Same child-first order as DeleteHistoryRecord. sqlite_sequence is not touched, so
            // new idx values continue after the highest one ever used.
            if (!QuaerySQLMessage(strSQL, null))
            { return false; }
            // DELETE ALL print Option Table
            strSQL = string.Format("DELETE FROM History_PrintOption");
            if (!QuaerySQLMessage(strSQL, null))
            { return false; }
            // DELETE ALL Common Table History
            strSQL = string.Format("DELETE FROM History_Common");
            if (!QuaerySQLMessage(strSQL, null))
            { return false; }
            return true;
        }

        /// <summary>
        /// yyyy-MM-dd HH:mm:ss  format
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        internal string ConvertDateTimeToISO8601(DateTime dt)
        {
            // Supplies the BETWEEN bounds in DeleteHistoryRecordByParameter, so it must keep the
            // text form datetime() produces there.
            return string.Format("{0:yyyy-MM-dd HH:mm:ss}", dt);
        }
        /// <summary>
        /// Get Database Size Mega Bytes Translate
        /// </summary>
        /// <returns></returns>
        internal int GetDatabaseSize()
        {
            try
            {
                // Measures the default path, not the path passed to ConnectDatabase; a missing
                // file counts as size 0.
                if (!File.Exists(m_strDefaultDatabaseFilePath))
                { return 0; }
                FileInfo fInfo = new FileInfo(m_strDefaultDatabaseFilePath);
                // Integer division truncates to whole megabytes: 1,572,864 bytes gives 1, and
                // anything under 1,048,576 gives 0.
                return (int)(fInfo.Length / 1024 / 1024);
            }
            catch (Exception ex)
            {
                HyTrace.WriteLine("DBmanger : fail to load db file size " + ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Get Item data
        /// </summary>
        /// <returns></returns>
        internal int GetItemCount()
        {
            try
            {
                string strSQL = "SELECT idx FROM History_Common";
                DataTable dt = QuerySQLMessageWithResult(strSQL);
                // Counts every History_Common row; on any error it returns 0, which also ends the
                // trimming loop in CheckLimitation.
                return dt.Rows.Count;
            }
            catch (Exception ex)
            {
                HyTrace.WriteLine("DBmanager: error in GetItemCount " + ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Delete Oldest Item annd Images
        /// </summary>
        /// <returns></returns>
        internal bool DeleteOldestItem()
        {
            // The lowest idx is the oldest record because AUTOINCREMENT keys only increase; the
            // whole idx column is read and its first row used.
            string strSQL = string.Format("SELECT idx FROM History_Common " +
                "ORDER BY History_Common.idx ASC");
            DataTable dt = QuerySQLMessageWithResult(strSQL);

            // An empty table deletes nothing and still returns true.
            if (dt.Rows.Count > 0)
            { // index Delete
                if (!DeleteHistoryRecord(Convert.ToInt32(dt.Rows[0]["idx"])))
                { return false; }
            }
            return true;
        }

        /// <summary>
        /// Abort callback for GetThumbnailImage.
        /// </summary>
        private bool ThumbnailCallback() { return false; }

        //Changed for multiple Search Options with newly added parameter classes
        //Multiple Table Parameter is Added to choose Target Table by Cubicreator History Dialog
        /// <summary>
        /// Search History 
        /// </summary>
        /// <param name="option"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        internal DataTable SearchHistory(DatabaseSearchOption option, object[] parameters)
        {

            // Returns null when no connection object exists, so callers must handle null as well
            // as a table.
            if (!DatabaseConnected)
                return null; // when Sqlcommand is not assigned  (DB is not connected)
            switch (option)
            {
                case DatabaseSearchOption.Index:
                    // This overload always searches History_Common alone (mask 1).
                    SearchDatabaseByIndex(1, parameters);
                    break;
                case DatabaseSearchOption.Key:
                    SearchDatabaseByKey(1, parameters);
                    break;
                case DatabaseSearchOption.None:
                    // None and Date run no query, so the previous m_HistoryDataTable comes back
                    // unchanged.
                    break;
                case DatabaseSearchOption.Date:
                    break;
                default:
                    break;
            }
            return m_HistoryDataTable;
        }

        /// <summary>
        /// SearchHistory with descending option idx order
        /// </summary>
        /// <param name="nCount"></param>
        /// <returns></returns>
        internal DataTable LoadRecentHistory(int nCount)
        {
            // Defaults to ascending order, so the LIMIT picks the records with the lowest idx
            // values.
            return LoadRecentHistory(nCount, SQLSearchOrder.ascending);
        }
        internal DataTable LoadRecentHistory(int nCount, SQLSearchOrder order)
        {
            string strOrder = string.Empty;
            // ascending gives ASC; any other value gives DESC.
            if (order == SQLSearchOrder.ascending)
            {
                strOrder = "ASC";
            }
            else
            {
                strOrder = "DESC";
            }
            // Joins the three tables on idx through the WHERE clause, so a record missing its
            // Result or PrintOption row does not appear. The PrintOption column names listed here
            // exist only if the settings classes have properties of those names and mapped types;
            // otherwise the query fails.
            string strSQL = string.Format("SELECT History_Common.idx, History_Result.PrintImage, History_Common.ModelName," +
                                            "History_PrintOption.LeftExtruderMaterial," +
                                            "History_PrintOption.UseRaft,History_PrintOption.PlatfromAdhesion,History_PrintOption.UseSupport," +
                                            "History_PrintOption.LayerThickness, " +
                                            "History_Common.PrintDate,History_Result.MaterialCostLength, " +
                                            "History_Result.MaterialCostWeight, History_Result.ElapsedTime " +
                                            "FROM History_Common,History_Result, History_PrintOption " +
                                            "WHERE History_Common.idx = History_Result.idx " +
                                            "AND History_Common.idx = History_PrintOption.idx " +
                                            "ORDER BY History_Common.idx {0} LIMIT {1}", strOrder, nCount);
            return QuerySQLMessageWithResult(strSQL);
        }

        /// <summary>
        /// Search History with selected Tables
        /// </summary>
        /// <param name="nSearchTable"></param>
        /// <param name="option"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        internal DataTable SearchHistory(byte nSearchTable, DatabaseSearchOption option, object[] parameters)
        {

            if (!DatabaseConnected)
                return null; // when Sqlcommand is not assigned  (DB is not connected)
            switch (option)
            {
                case DatabaseSearchOption.Index:
                    // The mask selects tables as in SearchDatabaseByIndex; results land in
                    // m_HistoryDataTable, which is then returned.
                    SearchDatabaseByIndex(nSearchTable, parameters);
                    break;
                case DatabaseSearchOption.Key:
                    SearchDatabaseByKey(nSearchTable, parameters);
                    break;
                case DatabaseSearchOption.None:
                    break;
                case DatabaseSearchOption.Date:
                    break;
                default:
                    break;
            }
            return m_HistoryDataTable;
        }

        //target table Common, PrintOption, Result = 1, 2, 4
        /// <summary>
        /// Search Database using parameters
        /// parameter type int[]
        /// </summary>
        /// <param name="nTargetTable"></param>
        /// <param name="parameters"></param>
        private void SearchDatabaseByIndex(byte nTargetTable, object[] parameters)
        {
            // A null array runs no query and leaves the previous result in place.
            if (parameters != null)
            {
                string strTable = string.Empty;
                // Bits 1, 2 and 4 add History_Common, History_PrintOption and History_Result in
                // that order. Mask 1 with two indices gives SELECT * FROM History_Common  WHERE
                // idx = @param0 OR idx = @param1.
                strTable += ((nTargetTable & 1) == 1) //If statement - byte operator
                        ? "History_Common " : string.Empty;
                strTable += ((nTargetTable & 2) == 2)
                        ? "History_PrintOption " : string.Empty;
                strTable += ((nTargetTable & 4) == 4)
                        ? "History_Result " : string.Empty;
                string strSQL = string.Format("SELECT * FROM {0} WHERE ", strTable);
                for (int i = 0; i < parameters.Length; i++)
                {
                    // Conditions are joined with OR, and each placeholder binds to the array
                    // element at the same position.
                    strSQL += string.Format("idx = @param{0}", i);
                    if (i != (parameters.Length - 1)) { strSQL += " OR "; }
                }
                m_HistoryDataTable = QuerySQLMessageWithResult(strSQL, parameters);
            }
        }

        /// <summary>
        /// Search Option is SearchKey Class
        /// </summary>
        /// <param name="nTargetTable"></param>
        /// <param name="parameters"></param>
        private void SearchDatabaseByKey(byte nTargetTable, object[] parameters)
        {
            string strTable = string.Empty;
            strTable += ((nTargetTable & 1) == 1) //If statement - byte operator
                    ? "History_Common " : string.Empty;
            strTable += ((nTargetTable & 2) == 2)
                    ? "History_PrintOption " : string.Empty;
            strTable += ((nTargetTable & 4) == 4)
                    ? "History_Result " : string.Empty;
            string strSQL = string.Format("SELECT * FROM {0} WHERE ", strTable);
            SearchKey skKey = null;
            List<object> lstValues = new List<object>();
            // A null array throws here, and nothing in this method catches it.
            for (int i = 0; i < parameters.Length; i++)
            {
                if (parameters[i] is SearchKey)
                {
                    skKey = (SearchKey)parameters[i];
                    if (skKey.IsNumeric())
                    {
                        // Placeholders are numbered by lstValues.Count rather than i, so entries
                        // that are not SearchKey objects leave no gap in the @param numbering.
                        strSQL += string.Format("{0} = @param{1}", skKey.KeyName, lstValues.Count);
                    }
                    else if (skKey.IsStringValue())
                    {
                        // Substring match: the value stays a bound parameter and the % wildcards
                        // are joined to it with ||, so the value matches anywhere in the column
                        // text.
                        strSQL += string.Format("{0} LIKE '%' || @param{1} || '%'", skKey.KeyName, lstValues.Count);
                    }
                    else
                    {
                        strSQL += string.Format("{0} = @param{1}", skKey.KeyName, lstValues.Count);
                    }
                    lstValues.Add(skKey.Value);
                    if (i != (parameters.Length - 1)) { strSQL += " OR "; }
                }
                else
                {
                    // Entries that are not SearchKey objects are logged and get no condition or
                    // value.
                    HyTrace.WriteLine("SQL Query Parameter Error - Not proper parameters");
                }

            }
            // Each key's Value binds in the order its placeholder was written.
            m_HistoryDataTable = QuerySQLMessageWithResult(strSQL, lstValues.ToArray());

        }

        /// <summary>
        /// Not implemented
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        private void SearchDatabaseByDate(DateTime start, DateTime end)
        {

        }
        /// <summary>
        /// Return Latest History Index
        /// </summary>
        /// <returns></returns>
        internal long GetLatestIndex()
        {
            // sqlite_sequence holds one row per AUTOINCREMENT table, with the highest assigned key
            // in column 1. History_Common is the only such table in this schema, so row 0 gives
            // the idx of the last insert, or 0 before any insert.
            string strSQL = "SELECT * FROM sqlite_sequence";
            DataTable dt = QuerySQLMessageWithResult(strSQL);
            if (dt != null && dt.Rows.Count > 0)
            {
                return (long)dt.Rows[0][1];
            }
            return 0;
        }
        #endregion
    }
}
