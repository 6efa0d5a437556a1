// Print history: records in the SQLite history file through HyDatabaseManager, as the program's save and
// print-end paths write them and the history window reads them back.
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using Cubicreator.UICore;
using Xunit;

namespace Cubicreator.Tests
{
    public class HistoryTests : IDisposable
    {
        readonly string m_Path = Path.Combine(Path.GetTempPath(), "t3_history_" + Guid.NewGuid().ToString("N") + ".dat");
        readonly HyDatabaseManager m_DB = HyDatabaseManager.GetInstance();

        public void Dispose()
        {
            m_DB.DisConnectDatabase();
            foreach (string f in Directory.GetFiles(Path.GetTempPath(), Path.GetFileNameWithoutExtension(m_Path) + ".*"))
                File.Delete(f);
        }

        /// <summary>Fills the current record as the save/print-end paths do, then stores it; returns its idx.</summary>
        int Save(string strModel)
        {
            HyPrintSettingManager oSetting = HyPrintSettingManager.GetInstance();
            HistoryRecord hr = m_DB.CurrentHistoryRecord;
            hr.SetCommonValues(new object[] { new DateTime(2024, 5, 3, 14, 0, 7), strModel + ".stl", strModel, "Acme", "R&D", "O'Neil" });
            hr.SetSliceInformation("Cubicreator V1.0.0", "1.5", "2.0");
            hr.SetPrintSettings(oSetting.CurrentPrintSetting, oSetting.SelectedDevice, oSetting.LeftExtruderFilament);
            hr.SetPrintResult(new object[] { 9.37f, 28.76f, TimeSpan.FromMinutes(62), TimeSpan.FromMinutes(65),
                new DateTime(2024, 5, 3, 13, 0, 0), new DateTime(2024, 5, 3, 14, 5, 0), new Bitmap(64, 48) });
            Assert.True(m_DB.SaveCurrentHistoryRecord());
            return (int)m_DB.GetLatestIndex();
        }

        int Rows(string strTable, int idx)
        {
            return m_DB.QuerySQLMessageWithResult("SELECT idx FROM " + strTable + " WHERE idx = @param0", new object[] { idx }).Rows.Count;
        }

        [Fact]
        public void RecordWrittenReadsBackWithItsFields()
        {
            Assert.True(m_DB.ConnectDatabase(m_Path));
            int idx = Save("bracket");

            // The history window's list and its double-click (report) read it back like this.
            DataTable list = m_DB.LoadRecentHistory(10, SQLSearchOrder.descending);
            Assert.Equal(idx, Convert.ToInt32(list.Rows[0]["idx"]));
            HistoryRecord back = new HistoryRecord();
            back.LoadHistoryRecordFromDataRow(m_DB.SearchHistory(1, DatabaseSearchOption.Index, new object[] { idx }).Rows[0],
                m_DB.SearchHistory(2, DatabaseSearchOption.Index, new object[] { idx }),
                m_DB.SearchHistory(4, DatabaseSearchOption.Index, new object[] { idx }).Rows[0]);

            HyPrintSettingManager oSetting = HyPrintSettingManager.GetInstance();
            Assert.Equal(new[] { "bracket", "bracket.stl", "Acme", "R&D", "O'Neil", "1.5", "2.0" },
                new[] { back.ModelName, back.FileName, back.Company, back.Department, back.Person, back.SliceEngineVersion, back.FirmwareVersion });
            Assert.Equal(new DateTime(2024, 5, 3, 14, 0, 7), back.PrintDate);
            Assert.Equal(9.37f, back.MaterialCostLength);
            Assert.Equal(TimeSpan.FromMinutes(65), back.ElapsedTime);
            Assert.Equal(new DateTime(2024, 5, 3, 13, 0, 0), back.PrintStart);
            Assert.Equal(oSetting.LeftExtruderFilament.Name, back.FilamentProfile.Name);
            Assert.Equal(oSetting.CurrentPrintSetting.SelectedDevice, back.PrintSetting.SelectedDevice);
            Assert.NotNull(back.PrintPreviewImage);
        }

        [Fact]
        public void DeleteByIndexRemovesRecordAndItsChildRows()
        {
            Assert.True(m_DB.ConnectDatabase(m_Path));
            int idx1 = Save("first"), idx2 = Save("second");

            Assert.True(m_DB.DeleteHistoryRecordByParameter(DeleteParameter.Index, OperatorParameter.Equal, idx1));
            foreach (string t in new[] { "History_Common", "History_PrintOption", "History_Result" })
            {
                Assert.Equal(0, Rows(t, idx1));
                Assert.Equal(1, Rows(t, idx2));
            }
        }

        /// <summary>
        /// ConnectDatabase's steps for a file that fails the check, after the user has answered the main window's
        /// "Database is not correct" message (the message needs the main window, which the tests don't build).
        /// </summary>
        [Fact]
        public void DamagedFileIsSetAsideAndNewOneMade()
        {
            Func<string, bool> step = name => (bool)typeof(HyDatabaseManager).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(m_DB, new object[] { m_Path });
            for (int i = 0; i < 2; i++)
            {
                File.WriteAllText(m_Path, "damaged " + i + ", not a database: the bytes fill more than a header would");
                Assert.False(step("CheckTableIntegrity"));
                Assert.True(step("BackupAndMakeNewDatabase"));
                Assert.StartsWith("damaged " + i, File.ReadAllText(Path.ChangeExtension(m_Path, ".D" + i)));
            }
            // The new file passes the check, so it is opened without a message, and takes records.
            Assert.True(m_DB.ConnectDatabase(m_Path));
            Assert.Equal(0, m_DB.LoadRecentHistory(10).Rows.Count);
            Save("after");
            Assert.Equal(1, m_DB.LoadRecentHistory(10).Rows.Count);
        }
    }
}
