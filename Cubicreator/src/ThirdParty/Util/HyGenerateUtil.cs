/*
 * Reads and writes a tag-length-value binary format. Every record is an Int32 tag, then an Int32
 * payload length in bytes, then the payload, written little-endian by BinaryWriter; markers such
 * as START, PRINT_MONITOR_DATA and END have length 0. SaveTemperatureData_Sync writes a header
 * block and then one marker-plus-fields group per print monitor sample. LoadTemperatureData_Sync
 * walks the same stream and hands each group to ReadDataHeader or ReadTemperatureGraphData, which
 * read fields until a fixed closing tag. GenerateOutline uses the same framing to find an outline
 * block and passes the reader on to HySliceOutline.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

using System.Drawing.Drawing2D;

using static Cubicreator.UIs.HyFrmPrintMonitor;

using Cubicreator.Engine3D.Model3D;
using Cubicreator.UIs;
using Cubicreator.UICore;
using Cubicreator.Engine3D;
using Cubicreator.ThirdParty.Platform;

namespace Cubicreator.ThirdParty.Util
{
    public class HyGenerateUtil
    {
        #region 공통 api

        /// <summary>
        /// 동기 방식으로 파일 만드는 api
        /// </summary>
        public static void SaveTemperatureData_Sync(string strPath, List<HyPrintMonitorData> arrData)
        {
            // The output is a START marker with the header fields, then for each sample a
            // PRINT_MONITOR_DATA marker and eight fields with ELAPSED_TIME last, then an END
            // marker. ELAPSED_TIME must stay last because ReadTemperatureGraphData treats it as
            // the end of a sample. An empty list produces only the header and END.
            FileInfo fileInfo = new FileInfo(strPath);

            //헤더 정보
            HyDataHeaderInfo oDataHeaderInfo = new HyDataHeaderInfo();
            oDataHeaderInfo.HeaderType = HyDataHeaderType.HY_DATA_HEADER_TEMPERATURE_GRAPH;
            // Encoding.Default only affects chars or strings written directly through the writer.
            // Strings in this format go through WriteString, which encodes them as UTF-8 bytes
            // itself.
            using (BinaryWriter binaryWriter = new BinaryWriter(fileInfo.OpenWrite(), Encoding.Default))
            {
                WriteDataHeader(binaryWriter, oDataHeaderInfo);
                foreach (var oData in arrData)
                {
                    WriteTag(binaryWriter, HyTagType.HY_TAG_PRINT_MONITOR_DATA);

                    WriteFloat(binaryWriter, HyTagType.HY_TAG_Z_AXIS_VALUE, oData.ZAxisValue);
                    WriteFloat(binaryWriter, HyTagType.HY_TAG_EXTRUDE_TEMPERATURE, oData.ExtrudeTemp);
                    WriteFloat(binaryWriter, HyTagType.HY_TAG_BED_TEMPERATURE, oData.BedTemp);
                    WriteFloat(binaryWriter, HyTagType.HY_TAG_EXTRUDE_SET_TEMPERATURE, oData.ExtrudeSetTemp);
                    WriteFloat(binaryWriter, HyTagType.HY_TAG_BED_SET_TEMPERATURE, oData.BedSetTemp);

                    WriteInt32(binaryWriter, HyTagType.HY_TAG_EXTRUDE_PWM, oData.ExtrudePWM);
                    WriteInt32(binaryWriter, HyTagType.HY_TAG_BED_PWM, oData.BedPWM);

                    WriteDouble(binaryWriter, HyTagType.HY_TAG_ELAPSED_TIME, oData.Elapsed);
                }
                WriteTag(binaryWriter, HyTagType.HY_TAG_END);
            }
        }

        public static HySliceOutline GenerateOutline(string strPath, float layerThickness)
        {
            // Returns the first outline block found in the file, or null if END comes first or any
            // read fails. Errors are logged and never thrown to the caller.
            HySliceOutline oOutLineData = null;

            /// 파일 읽기
            FileInfo fileInfo = new FileInfo(strPath);

            using (BinaryReader binaryReader = new BinaryReader(fileInfo.OpenRead(), Encoding.Default))
            {
                try
                {
                    // The file may start with one text line that begins with ';'; that line is
                    // skipped up to and including '\n'. Otherwise the first char has already been
                    // consumed, so the stream is rewound to offset 0 before tags are parsed. A ';'
                    // line with no newline runs into end of stream, and the catch returns null.
                    char firstChar = binaryReader.ReadChar();
                    if (firstChar == ';')
                    {
                       while (true)
                       {
                           firstChar = binaryReader.ReadChar();

                           if (firstChar == '\n')
                           {
                               break;
                           }
                       }
                    }
                    else
                    {
                        binaryReader.BaseStream.Seek(0, SeekOrigin.Begin);
                    }

                    bool isRunning = true;
                    while (isRunning)
                    {
                        HyTagType tag = (HyTagType)binaryReader.ReadInt32();
                        int nLengthBytes = binaryReader.ReadInt32();
                        // START is a zero-length marker, so nothing is skipped for it. The header
                        // fields that follow arrive as ordinary tags and fall to default, where
                        // each payload is skipped by its length.
                        switch (tag)
                        {
                            case HyTagType.HY_TAG_OUT_LINE_DATA:
                                oOutLineData = new HySliceOutline();
                                // The block's own length is not used, because GenerateData reads
                                // from the current position. A false result is turned into an
                                // exception so that the catch below logs it and returns null.
                                if (!oOutLineData.GenerateData(binaryReader, layerThickness))
                                {
                                    throw new Exception("GenerateData FAIL. !!!");
                                }
                                return oOutLineData;
                            case HyTagType.HY_TAG_END:
                                isRunning = false;
                                break;
                            case HyTagType.HY_TAG_START:
                                break;
                            default:
                                // Seeking past nLengthBytes leaves the reader on the next record's
                                // tag. A zero or negative length skips nothing.
                                if (nLengthBytes > 0)
                                {
                                    binaryReader.BaseStream.Seek(nLengthBytes, SeekOrigin.Current);
                                }
                                break;
                        }
                    }
                }
                catch (Exception e)
                {
                    HyTrace.WriteLineError(e);
                    return null;
                }
            }

            return null;
        }

        public static List<HyPrintMonitorData> LoadTemperatureData_Sync(string strPath)
        {
            // Returns every sample in file order. It returns null if the header or any sample is
            // malformed, or if any read throws. That includes an empty file or one that ends
            // before END, since ReadInt32 then throws at end of stream.
            List<HyPrintMonitorData> arrData = new List<HyPrintMonitorData>();

            /// 파일 읽기
            FileInfo fileInfo = new FileInfo(strPath);

            using (BinaryReader binaryReader = new BinaryReader(fileInfo.OpenRead(), Encoding.Default))
            {
                try
                {
                    bool isRunning = true;

                    HyDataHeaderInfo oHeaderInfo = new HyDataHeaderInfo();

                    while (isRunning)
                    {
                        HyTagType tag = (HyTagType)binaryReader.ReadInt32();
                        int nLengthBytes = binaryReader.ReadInt32();
                        switch (tag)
                        {
                            case HyTagType.HY_TAG_START:
                                // ReadDataHeader consumes the header fields after START and
                                // returns once it has read DATA_HEADER, leaving the reader on the
                                // next record.
                                if (!ReadDataHeader(binaryReader, ref oHeaderInfo))
                                {
                                    return null;
                                }
                                break;
                            case HyTagType.HY_TAG_PRINT_MONITOR_DATA:
                                HyPrintMonitorData oData = new HyPrintMonitorData();
                                // Each sample starts as a new object. A single bad field length
                                // makes ReadTemperatureGraphData return false, and that discards
                                // the whole load, not just this sample.
                                if (ReadTemperatureGraphData(binaryReader, ref oData))
                                {
                                    arrData.Add(oData);
                                }
                                else
                                {
                                    return null;
                                }
                                break;
                            case HyTagType.HY_TAG_END:
                                isRunning = false;
                                break;
                        }
                    }
                }
                catch (Exception e)
                {
                    // Partial results are dropped, so the caller gets either the full list or
                    // null.
                    HyTrace.WriteLineError(e);
                    arrData.Clear();

                    return null;
                }
            }

            return arrData;
        }

        #endregion

        #region 라이브러리 api

        private static void WriteDataHeader(BinaryWriter bw, HyDataHeaderInfo oInfo)
        {
            // The START marker opens the header, and the header type is written last.
            // ReadDataHeader stops as soon as it reads DATA_HEADER, so any field written after it
            // would be read as a top-level tag instead.
            WriteTag(bw, HyTagType.HY_TAG_START);

            WriteString(bw, HyTagType.HY_TAG_VERSION, oInfo.Engine_Version);
            WriteString(bw, HyTagType.HY_TAG_SW_VERSION, oInfo.SW_Version);
            WriteString(bw, HyTagType.HY_TAG_FW_VERSION, oInfo.FW_Version);
            WriteInt32(bw, HyTagType.HY_TAG_DEVICE_NAME, (int)oInfo.DeviceName);
            WriteInt32(bw, HyTagType.HY_TAG_DATA_HEADER, (int)oInfo.HeaderType);
        }


        private static bool ReadTemperatureGraphData(BinaryReader br, ref HyPrintMonitorData oData)
        {
            // Reads one sample's fields in any order. Each length is checked against the size of
            // its type, so a wrong-sized record fails instead of shifting every later read. Only
            // ELAPSED_TIME ends the sample with true; fields that did not appear before it keep
            // the values of the caller's new object. Any exception, such as end of stream, gives
            // false.
            if (br == null || oData == null)
            {
                return false;
            }
            try
            {
                bool bRunning = true;
                int nLengthBytes;
                HyTagType eTag;
                while (bRunning)
                {
                    eTag = (HyTagType)br.ReadInt32();
                    nLengthBytes = br.ReadInt32();
                    switch (eTag)
                    {
                        case HyTagType.HY_TAG_Z_AXIS_VALUE:
                            // A float field must declare length 4. The same field written with
                            // length 8 fails here rather than being read as a float.
                            if (sizeof(float) == nLengthBytes)
                            {
                                oData.ZAxisValue = br.ReadSingle();
                            }
                            else
                            {
                                return false;
                            }
                            break;
                        case HyTagType.HY_TAG_EXTRUDE_TEMPERATURE:
                            if (sizeof(float) == nLengthBytes)
                            {
                                oData.ExtrudeTemp = br.ReadSingle();
                            }
                            else
                            {
                                return false;
                            }
                            break;
                        case HyTagType.HY_TAG_BED_TEMPERATURE:
                            if (sizeof(float) == nLengthBytes)
                            {
                                oData.BedTemp = br.ReadSingle();
                            }
                            else
                            {
                                return false;
                            }
                            break;
                        case HyTagType.HY_TAG_EXTRUDE_SET_TEMPERATURE:
                            if (sizeof(float) == nLengthBytes)
                            {
                                oData.ExtrudeSetTemp = br.ReadSingle();
                            }
                            else
                            {
                                return false;
                            }
                            break;
                        case HyTagType.HY_TAG_BED_SET_TEMPERATURE:
                            if (sizeof(float) == nLengthBytes)
                            {
                                oData.BedSetTemp = br.ReadSingle();
                            }
                            else
                            {
                                return false;
                            }
                            break;
                        case HyTagType.HY_TAG_EXTRUDE_PWM:
                            if (sizeof(int) == nLengthBytes)
                            {
                                oData.ExtrudePWM = br.ReadInt32();
                            }
                            else
                            {
                                return false;
                            }
                            break;
                        case HyTagType.HY_TAG_BED_PWM:
                            if (sizeof(int) == nLengthBytes)
                            {
                                oData.BedPWM = br.ReadInt32();
                            }
                            else
                            {
                                return false;
                            }
                            break;
                        case HyTagType.HY_TAG_ELAPSED_TIME:
                            // ELAPSED_TIME is both the last field read and the end-of-sample
                            // signal, so it returns instead of breaking out of the switch.
                            if (sizeof(double) == nLengthBytes)
                            {
                                oData.Elapsed = br.ReadDouble();
                            }
                            else
                            {
                                return false;
                            }
                            return true;
                    }
                }

            }
            catch
            {
                return false;
            }

            return false;
        }

        private static bool ReadDataHeader(BinaryReader br, ref HyDataHeaderInfo oHeaderInfo)
        {
            // Reads header fields until DATA_HEADER, which ends the header and returns true. Tags
            // with no case here are skipped by their length, so extra header fields are passed
            // over.
            if (br == null || oHeaderInfo == null)
            {
                return false;
            }

            try
            {
                bool bRunning = true;
                int nLengthBytes;
                while (bRunning)
                {
                    HyTagType eTag = (HyTagType)br.ReadInt32();
                    nLengthBytes = br.ReadInt32();
                    switch (eTag)
                    {
                        case HyTagType.HY_TAG_VERSION:
                            {
                                char[] arrChar = new char[nLengthBytes];
                                // ReadChars can return fewer characters than requested at end of
                                // stream, and the count check turns that into failure. A zero
                                // length, as written for a null string, yields an empty string.
                                arrChar = br.ReadChars(nLengthBytes);
                                if (arrChar.Length == nLengthBytes)
                                {
                                    oHeaderInfo.Engine_Version = new string(arrChar);
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            break;
                        case HyTagType.HY_TAG_FW_VERSION:
                            {
                                char[] arrChar = new char[nLengthBytes];
                                arrChar = br.ReadChars(nLengthBytes);
                                if (arrChar.Length == nLengthBytes)
                                {
                                    oHeaderInfo.FW_Version = new string(arrChar);
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            break;
                        case HyTagType.HY_TAG_SW_VERSION:
                            {
                                char[] arrChar = new char[nLengthBytes];
                                arrChar = br.ReadChars(nLengthBytes);
                                if (arrChar.Length == nLengthBytes)
                                {
                                    oHeaderInfo.SW_Version = new string(arrChar);
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            break;
                        case HyTagType.HY_TAG_DEVICE_NAME:
                            {
                                // The DEVICE_NAME and DATA_HEADER payloads are read directly as a
                                // 4-byte Int32, matching WriteInt32, without checking the length
                                // field.
                                oHeaderInfo.DeviceName = (HyDeviceName)br.ReadInt32();
                            }
                            break;
                        case HyTagType.HY_TAG_DATA_HEADER:
                            {
                                oHeaderInfo.HeaderType = (HyDataHeaderType)br.ReadInt32();
                            }
                            // DATA_HEADER closes the header block, and the reader is left at the
                            // next top-level tag.
                            return true;
                        default:
                            if (nLengthBytes > 0)
                            {
                                br.BaseStream.Seek(nLengthBytes, SeekOrigin.Current);
                            }
                            break;
                    }
                }
            }
            catch
            {
                return false;
            }
            return false;
        }

        #region -- BinaryWriter Projector --

        private static void WriteTag(BinaryWriter bw, HyTagType tag)
        {
            // A marker record is a tag followed by length 0 and no payload. START, END and
            // PRINT_MONITOR_DATA are written this way.
            bw.Write((Int32)tag);
            bw.Write((Int32)0);
        }

        private static void WriteString(BinaryWriter bw, HyTagType tag, string value)
        {
            // The length is the UTF-8 byte count, not the character count; for example, "é" gives
            // 2. A null value writes length 0 and no payload, so it reads back as an empty string.
            bw.Write((Int32)tag);
            if (value != null)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(value);
                bw.Write((Int32)bytes.Length);
                bw.Write(bytes);
            }
            else
            {
                bw.Write((Int32)0);
            }
        }

        private static void WriteInt8(BinaryWriter bw, HyTagType tag, byte value)
        {
            // Every fixed-size writer records its payload size in bytes: 1 here, 2 for Int16, 4
            // for Int32 and float, 8 for double. Readers use that size to check or skip the
            // payload.
            bw.Write((Int32)tag);
            bw.Write((Int32)1);
            bw.Write((byte)value);
        }

        private static void WriteInt16(BinaryWriter bw, HyTagType tag, short value)
        {
            bw.Write((Int32)tag);
            bw.Write((Int32)2);
            bw.Write((Int16)value);
        }

        private static void WriteInt32(BinaryWriter bw, HyTagType tag, int value)
        {
            bw.Write((Int32)tag);
            bw.Write((Int32)4);
            bw.Write((Int32)value);
        }

        private static void WriteInt32Array(BinaryWriter bw, HyTagType tag, int[] values)
        {
            // The length is the element count times the element size, so three ints give 12.
            bw.Write((Int32)tag);
            bw.Write((Int32)(values.Length * sizeof(int)));
            for (int i = 0; i < values.Length; i++)
                bw.Write((int)values[i]);
        }

        private static void WriteInt32Array(BinaryWriter bw, HyTagType tag, List<Int32> values)
        {
            bw.Write((Int32)tag);
            bw.Write((Int32)(values.Count * sizeof(int)));
            foreach (Int32 value in values)
                bw.Write((Int32) value);
        }

        private static void WriteInt16Array(BinaryWriter bw, HyTagType tag, List<Int16> values)
        {
            bw.Write((Int32)tag);
            bw.Write((Int32)(values.Count * sizeof(Int16)));
            foreach (Int16 value in values)
                bw.Write((Int16) value);
        }

        private static void WriteInt16Array(BinaryWriter bw, HyTagType tag, List<UInt16> values)
        {
            bw.Write((Int32)tag);
            bw.Write((Int32)(values.Count * sizeof(UInt16)));
            foreach (UInt16 value in values)
                bw.Write((UInt16)value);
        }
        
        private static void WriteBoolean(BinaryWriter bw, HyTagType tag, bool value)
        {
            // A boolean is stored as one byte, 1 or 0, with length 1.
            bw.Write((Int32)tag);
            bw.Write((Int32)1);
            if (value)
                bw.Write((byte)1);
            else
                bw.Write((byte)0);

        }

        private static void WriteBooleanArray(BinaryWriter bw, HyTagType tag, bool[] values)
        {
            // Boolean arrays store one byte per element, so the length equals the element count;
            // four flags give length 4.
            bw.Write((Int32)tag);
            bw.Write((Int32)(values.Length));
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] == true)
                    bw.Write((byte)1);
                else
                    bw.Write((byte)0);
            }
        }

        private static void WriteBooleanArray(BinaryWriter bw, HyTagType tag, List<bool> values)
        {
            bw.Write((Int32)tag);
            bw.Write((Int32)(values.Count));
            foreach (var value in values)
            {
                if (value == true)
                    bw.Write((byte)1);
                else
                    bw.Write((byte)0);
            }
        }

        private static void WriteDouble(BinaryWriter bw, HyTagType tag, double value)
        {
            bw.Write((Int32)tag);
            // Length 8 matches the sizeof(double) check that ReadTemperatureGraphData applies to
            // ELAPSED_TIME.
            bw.Write((Int32)sizeof(double));
            bw.Write((double)value);
        }

        private static void WriteFloat(BinaryWriter bw, HyTagType tag, float value)
        {
            bw.Write((Int32)tag);
            bw.Write((Int32)sizeof(float));
            bw.Write((float)value);
        }

        private static void WriteFloatArray(BinaryWriter bw, HyTagType tag, float[] values)
        {
            bw.Write((Int32)tag);
            // Float arrays take 4 bytes per value, so five values give length 20.
            bw.Write((Int32)(values.Length * sizeof(float)));
            for (int i = 0; i < values.Length; i++)
                bw.Write((float)values[i]);
        }

        private static void WriteFloatArray(BinaryWriter bw, HyTagType tag, List<float> values)
        {
            bw.Write((Int32)tag);
            bw.Write((Int32)(values.Count * sizeof(float)));
            foreach (var value in values)
            {
                float f = (float) value;
                bw.Write((float)f);
            }
        }

        #endregion
        #endregion
    }
}
