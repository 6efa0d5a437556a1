/*
 * Holds one print-history entry: the printed file, model, company, department and person, the
 * print, device and filament settings used, material usage, expected and elapsed times, start and
 * end times, a preview image and three version strings. Callers fill it either through the Set
 * methods, which take positional object arrays or profile instances, or through
 * LoadHistoryRecordFromDataRow, which reads a common row, a print-option table and a result row.
 * The print-option table is split among the three profile objects by column position, and within
 * each part columns are matched to properties by name through reflection.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using Cubicreator.ThirdParty.Platform;
using Cubicreator.ThirdParty.Util;

namespace Cubicreator.UICore
{
    /// <summary>
    /// 출력 이력 DB 쿼리 결과를 매핑시키기 위한 자료형
    /// </summary>
    [Serializable]
    public class HistoryRecord
    {
        #region member

        /// <summary>
        /// Every string field starts as an empty string rather than null, so the string properties
        /// return "" until a setter or SetCommonValues stores something else, which may be null.
        /// </summary>
        private string m_strFileName = string.Empty;
        private string m_strModelName = string.Empty;
        private string m_strCompany = string.Empty;
        private string m_strDepartment = string.Empty;
        private string m_strPerson = string.Empty;
        private DateTime m_PrintDate;
        private PrintSettings m_PrintSetting;
        private DeviceProfile m_DeviceProfile;
        private FilamentProfile m_FilamentProfile;
        private float m_MaterialCostLength;
        private float m_MaterialCostWeight;
        private TimeSpan m_ExpectedPrintTime;
        private TimeSpan m_ElapsedTime;
        private DateTime m_PrintStart;
        private DateTime m_PrintEnd;
        private Image m_PrintPreviewImage;
        private string m_CubicreatorVersion = string.Empty;
        private string m_SliceEngineVersion = string.Empty;
        private string m_FirmwareVersion = string.Empty;
        #endregion

        #region property

        public DateTime PrintDate
        {
            get { return m_PrintDate; }
            set { m_PrintDate = value; }
        }


        public string FileName
        {
            get { return m_strFileName; }
            set { m_strFileName = value; }
        }


        public string ModelName
        {
            get { return m_strModelName; }
            set { m_strModelName = value; }
        }


        public string Company
        {
            get { return m_strCompany; }
            set { m_strCompany = value; }
        }


        public string Department
        {
            get { return m_strDepartment; }
            set { m_strDepartment = value; }
        }

        public string Person
        {
            get { return m_strPerson; }
            set { m_strPerson = value; }
        }

        public PrintSettings PrintSetting
        {
            get { return m_PrintSetting; }
            set { m_PrintSetting = value; }
        }

        public DeviceProfile DeviceProfile
        {
            get { return m_DeviceProfile; }
            set { m_DeviceProfile = value; }
        }

        public FilamentProfile FilamentProfile
        {
            get { return m_FilamentProfile; }
            set { m_FilamentProfile = value; }
        }

        public float MaterialCostLength
        {
            get { return m_MaterialCostLength; }
            set { m_MaterialCostLength = value; }
        }

        public float MaterialCostWeight
        {
            get { return m_MaterialCostWeight; }
            set { m_MaterialCostWeight = value; }
        }

        public TimeSpan ExpectedPrintTime
        {
            get { return m_ExpectedPrintTime; }
            set { m_ExpectedPrintTime = value; }
        }

        public TimeSpan ElapsedTime
        {
            get { return m_ElapsedTime; }
            set { m_ElapsedTime = value; }
        }

        public DateTime PrintStart
        {
            get { return m_PrintStart; }
            set { m_PrintStart = value; }
        }

        public DateTime PrintEnd
        {
            get { return m_PrintEnd; }
            set { m_PrintEnd = value; }
        }

        public Image PrintPreviewImage
        {
            get { return m_PrintPreviewImage; }
            set { m_PrintPreviewImage = value; }
        }

        /// <summary>
        /// Byte form of the preview: reading encodes m_PrintPreviewImage as BMP through
        /// WinUtil.ImageToByte, and writing decodes with WinUtil.ByteToImage, the same decoder
        /// LoadHistoryRecordFromDataRow applies to the PrintImage column.
        /// </summary>
        public byte[] PrintPreviewImageByteArray
        {
            get { return WinUtil.ImageToByte(m_PrintPreviewImage, ImageFormat.Bmp); }
            set { m_PrintPreviewImage = WinUtil.ByteToImage(value); }
        }

        public string CubicreatorVersion
        {
            get { return m_CubicreatorVersion; }
            set { m_CubicreatorVersion = value; }
        }

        public string SliceEngineVersion
        {
            get { return m_SliceEngineVersion; }
            set { m_SliceEngineVersion = value; }
        }

        public string FirmwareVersion
        {
            get { return m_FirmwareVersion; }
            set { m_FirmwareVersion = value; }
        }

        #endregion

        #region method

        /// <summary>
        /// 공통 정보 세팅
        /// </summary>
        /// <param name="param"> 인자 : 출력날짜, 파일명, 모델명, 회사, 부서, 출력요청자 순서대로 들어옴</param>
        public void SetCommonValues(object[] param)
        {
            // Positional unboxing: param needs at least six elements, index 0 a boxed DateTime and
            // 1 to 5 strings; a null at index 0 throws NullReferenceException, a wrong type throws
            // InvalidCastException, and nulls at 1 to 5 are stored as null.
            m_PrintDate = (DateTime)param[0];
            m_strFileName = (string)param[1];
            m_strModelName = (string)param[2];
            m_strCompany = (string)param[3];
            m_strDepartment = (string)param[4];
            m_strPerson = (string)param[5];
        }

        /// <summary>
        /// 출력에 사용된 물품, 장비, 출력옵션 세팅
        /// </summary>
        public void SetPrintSettings(PrintSettings printsetting, DeviceProfile deviceProfile, FilamentProfile filamentProfile)
        {
            // Stored by reference, so later changes the caller makes to these objects show up in
            // this record.
            m_PrintSetting = printsetting;
            m_DeviceProfile = deviceProfile;
            m_FilamentProfile = filamentProfile;
        }

        /// <summary>
        /// 출력 물품 사용량, 예상 출력시간 출력결과 세팅
        /// </summary>
        /// <param name="printResultValues"> 순서대로 소재 사용량(길이), 소재사용량(무게), 예상시간, 출력시간, 출력 시작 시간, 출력 종료시간, 출력 물품의 미리보기 이미지 </param>
        public void SetPrintResult(object[] printResultValues)
        {
            // Each cast unboxes, so types must match exactly: index 0 holding 12.5f works, a boxed
            // double 12.5 throws InvalidCastException. Indices 2 and 3 must be TimeSpan, 4 and 5
            // DateTime, 6 an Image or null, so seven elements are needed.
            m_MaterialCostLength = (float)printResultValues[0];
            m_MaterialCostWeight = (float)printResultValues[1];
            m_ExpectedPrintTime = (TimeSpan)printResultValues[2];
            m_ElapsedTime = (TimeSpan)printResultValues[3];
            m_PrintStart = (DateTime)printResultValues[4];
            m_PrintEnd = (DateTime)printResultValues[5];
            m_PrintPreviewImage = (Image)printResultValues[6];
        }

        public void SetSliceInformation(string cubicreatorVersion, string sliceEngineVersion, string firmwareVersion)
        {
            m_CubicreatorVersion = cubicreatorVersion;
            m_SliceEngineVersion = sliceEngineVersion;
            m_FirmwareVersion = firmwareVersion;
        }


        /// <summary>
        /// 이력 데이터 생성 메소드( PrintOption 테이블로부터 맞는 열을 찾아서 값을 유동적으로 매핑시켜준다
        /// 테이블에 새로운 필드가 추가되더라고 클래스의 멤버로 추가해줄 필요 없이 FilamentProfile Device Profile 클래스에 추가만 시켜주면 쓸 수 있음
        /// </summary>
        /// <param name="dataRowCommon">공통데이터</param>
        /// <param name="dataTablePrintOption">실제 출력에 사용된 물품, 장비 , 출력옵션이 들어있는 열</param>
        /// <param name="dataRowResult">출력결과, 사용량 예상시간 실제 출력시간 등이 들어있는 열</param>
        public void LoadHistoryRecordFromDataRow(DataRow dataRowCommon, DataTable dataTablePrintOption, DataRow dataRowResult)
        {
            #region 공통 값을 파라미터로서 준 공통 데이터 열에서 추출
            // A null common row leaves these fields unchanged; otherwise each named column must
            // exist and hold a non-DBNull value of the cast type, or the access or cast throws.
            if (dataRowCommon != null)
            {
                m_PrintDate = (DateTime)dataRowCommon["PrintDate"];
                m_strFileName = (string)dataRowCommon["FileName"];
                m_strModelName = (string)dataRowCommon["ModelName"];
                m_strCompany = (string)dataRowCommon["Company"];
                m_strDepartment = (string)dataRowCommon["Department"];
                m_strPerson = (string)dataRowCommon["Person"];
                m_SliceEngineVersion = (string)dataRowCommon["SliceEngineVersion"];
                m_CubicreatorVersion = (string)dataRowCommon["CubicreatorVersion"];
                m_FirmwareVersion = (string)dataRowCommon["FirmwareVersion"];
            }
            #endregion

            #region 출력 옵션과 필라멘트, 장비의 정보를 파라미터로서 준 PrintOption extract 열에서 추출  
            // Replaced on every call, even when the table has no rows, so earlier profiles are
            // discarded and an empty table yields default-constructed profiles.
            m_FilamentProfile = new FilamentProfile();
            m_DeviceProfile = new DeviceProfile();
            m_PrintSetting = new PrintSettings();

            DataRow dataRow = null;
            // Only the row count is checked, so dataTablePrintOption itself must not be null; only
            // its first row is read.
            if (dataTablePrintOption.Rows != null && dataTablePrintOption.Rows.Count > 0)
            {
                dataRow = dataTablePrintOption.Rows[0];
            }

            if (dataRow != null)
            {
                int compareMaterial = 0;
                int compareDevice = 0;

                // Columns are routed by position from index 1, so column 0 is never mapped:
                // indices below compareMaterial go to FilamentProfile, the next compareDevice
                // indices to DeviceProfile, the rest to PrintSettings. With 6 filament and 20
                // device properties, both counts are 5, so columns 1–4 are filament, 5–9 device,
                // 10 onward print settings; the table's column order must follow this layout.
                for (int i = 1; i < dataTablePrintOption.Columns.Count; i++)
                {
                    // Both counts depend only on the profile types, so they come out the same on
                    // each pass.
                    compareMaterial = m_FilamentProfile.GetType().GetProperties().Length - 1;
                    compareDevice = m_DeviceProfile.GetType().GetProperties().Length - 15; // device profile 의 경우 맨 az 부터 y resoulution까지 날라면서 null 값이 들어와서 15 빼준다

                    if (i > 0 && i < compareMaterial) //FilamentProfile
                    {
                        // Within a band a column is matched by exact, case-sensitive property
                        // name; a column with no matching property is skipped, and other bands'
                        // profiles are not searched.
                        foreach (PropertyInfo propertyInfo in m_FilamentProfile.GetType().GetProperties())
                        {
                            if (propertyInfo.Name == dataTablePrintOption.Columns[i].ColumnName)
                            {
                                // Convert.ChangeType turns the cell into the property's type, e.g.
                                // an Int64 cell into an Int32 property; a DBNull cell for a
                                // value-type property, an unconvertible value or a property
                                // without a public setter makes this throw.
                                propertyInfo.SetValue(m_FilamentProfile, Convert.ChangeType(dataRow[i], propertyInfo.PropertyType), null);
                                continue;
                            }
                        }
                    }
                    else if (i > compareMaterial - 1 && i < compareMaterial + compareDevice) //DeviceProfile
                    {
                        foreach (PropertyInfo propertyInfo in m_DeviceProfile.GetType().GetProperties())
                        {
                            if (propertyInfo.Name == dataTablePrintOption.Columns[i].ColumnName)
                            {
                                propertyInfo.SetValue(m_DeviceProfile, Convert.ChangeType(dataRow[i], propertyInfo.PropertyType), null);
                                continue;
                            }
                        }
                    }
                    else if (i > compareMaterial + compareDevice - 1) //PrintSettings
                    {
                        foreach (PropertyInfo propertyInfo in m_PrintSetting.GetType().GetProperties())
                        {
                            if (propertyInfo.Name == dataTablePrintOption.Columns[i].ColumnName)
                            {
                                propertyInfo.SetValue(m_PrintSetting, Convert.ChangeType(dataRow[i], propertyInfo.PropertyType), null);
                                continue;
                            }
                        }
                    }
                }

            }
            #endregion

            #region Result 를 넘겨준 출력 결과 열에서 추출
            // A null result row leaves the result fields as they were, unlike the profiles, which
            // are always replaced.
            if (dataRowResult != null)
            {
                m_MaterialCostLength = Convert.ToSingle(dataRowResult["MaterialCostLength"]);
                // Rounded to two decimals through double Math.Round, e.g. 12.3456 becomes 12.35,
                // then stored back as float.
                m_MaterialCostLength = (float)Math.Round(m_MaterialCostLength, 2);

                m_MaterialCostWeight = Convert.ToSingle(dataRowResult["MaterialCostWeight"]);
                m_MaterialCostWeight = (float)Math.Round(m_MaterialCostWeight, 2);

                HyConvert.TryParse(Convert.ToString(dataRowResult["ExpectedTime"]), out m_ExpectedPrintTime);
                // Rebuilding from total hours, minutes and seconds keeps a non-negative span but
                // drops fractional seconds: 1.02:03:04.5 gives 26 hours, and new TimeSpan(26, 3,
                // 4) is 1.02:03:04.
                m_ExpectedPrintTime = new TimeSpan(m_ExpectedPrintTime.Days > 0 ? (m_ExpectedPrintTime.Days * 24 + m_ExpectedPrintTime.Hours) : m_ExpectedPrintTime.Hours, m_ExpectedPrintTime.Minutes, m_ExpectedPrintTime.Seconds);

                HyConvert.TryParse(Convert.ToString(dataRowResult["ElapsedTime"]), out m_ElapsedTime);
                // Same whole-second rebuild as the expected time.
                m_ElapsedTime = new TimeSpan(m_ElapsedTime.Days > 0 ? (m_ElapsedTime.Days * 24 + m_ElapsedTime.Hours) : m_ElapsedTime.Hours, m_ElapsedTime.Minutes, m_ElapsedTime.Seconds);

                // These columns must hold DateTime values; DBNull makes the casts throw
                // InvalidCastException.
                m_PrintStart = (DateTime)dataRowResult["PrintStartTime"];
                m_PrintEnd = (DateTime)dataRowResult["PrintEndTime"];
                m_PrintPreviewImage = (Bitmap)WinUtil.ByteToImage((byte[])dataRowResult["PrintImage"]);
            }
            #endregion
        }
        #endregion
    }
}
