/*
 * Computes a line-based checksum for a text file, appends it as a ";CRC[n]" line, and later checks
 * a file against that stored line. A single lazily created instance holds a 256-entry lookup table
 * for the CRC-32 polynomial in MSB-first (non-reflected) form. GenerateCrc gives each non-blank,
 * non-';' line its own CRC starting from 0 with no final XOR, adds these together with 32-bit
 * wraparound, and picks up the stored value from any ";CRC" line. VerifyCRC returns 1 on a match,
 * -1 on a mismatch, and 0 when the file is missing or has no marker, or the marker's value is 0.
 */
using System;
using System.IO;
using Cubicreator.UICore;
using Cubicreator.ThirdParty.Platform;

namespace Cubicreator.ThirdParty.Util
{
    public class HyCrcUtil
    {
        //SingleTone
        private static HyCrcUtil m_Instance;
        private static int CRC_TABLE_SIZE = 256;
        private static uint SDS_POLYNOMIAL = 0x04C11DB7;
        private uint[] m_CrcTable;


        #region Constructor
        private HyCrcUtil()
        {
            m_CrcTable = InitCrcTable();
        }
        #endregion

        #region Singletone
        public static HyCrcUtil GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new HyCrcUtil();
            }

            return m_Instance;
        } 
        #endregion

        #region Initializer
        private uint[] InitCrcTable()
        {
            uint[] crcTable = new uint[CRC_TABLE_SIZE];

            for (UInt32 i = 0; i < 256; ++i)
            {
                int j;
                // Places the byte in the top 8 bits; each of 8 shifts XORs in the polynomial when
                // the bit shifted out is set.
                UInt32 value = i << 24;

                for (j = 0; j < 8; ++j)
                {
                    if ((value & 0x80000000) != 0)
                    {
                        value = (value << 1) ^ SDS_POLYNOMIAL;
                    }
                    else
                    {
                        value <<= 1;
                    }
                }
                crcTable[i] = value;
            }

            return crcTable;
        } 
        #endregion

        #region Crc Generator
        private UInt32 UpdateCrc(char[] arrDataBlock, int nDataBlockSize)
        {
            UInt32 crc = 0;
            int nLoop;
            for (int i = 0; i < nDataBlockSize; i++)
            {
                // The XOR with the char is masked to 8 bits, so only the low byte of each UTF-16
                // char counts. For "A" (0x41) from crc 0 the result is m_CrcTable[0x41].
                nLoop = ((int)((UInt32)crc >> 24) ^ arrDataBlock[i]) & 0xFF;
                crc = (crc << 8) ^ m_CrcTable[nLoop];
            }

            return crc;
        }

        private UInt32 GenerateCrc(string[] arrLines, out UInt32 dwOroginalCrc)
        {
            UInt32 nCrc = 0;
            dwOroginalCrc = 0;

            foreach (string str in arrLines)
            {
                // The marker line is excluded from the sum, and if several ";CRC" lines exist, the
                // last one sets the stored value.
                if (str.StartsWith(";CRC"))
                {
                    char[] arrStr = str.ToCharArray();
                    string strNum = "";
                    // Every digit on the line is joined, so ";CRC[123]" yields 123.
                    foreach (char c in arrStr)
                    {
                        if (Char.IsDigit(c))
                        {
                            strNum += c;
                        }
                    }
                    try
                    {
                        // Parsing fails when the line has no digits or the number exceeds
                        // uint.MaxValue, and the stored value then stays 0, which VerifyCRC treats
                        // as no marker.
                        dwOroginalCrc = UInt32.Parse(strNum);
                    }
                    catch
                    {
                        dwOroginalCrc = 0;
                    }
                }
                else if (!str.StartsWith(";") && (!string.IsNullOrWhiteSpace(str)))
                {
                    char[] arrStr = str.ToCharArray();
                    // Line CRCs are summed, so the total wraps modulo 2^32 and does not depend on
                    // line order: swapping two lines leaves it unchanged.
                    nCrc += UpdateCrc(arrStr, arrStr.Length);
                }
            }

            return nCrc;
        }
        #endregion

        #region Public Method

        public int VerifyCRC(string strPath)
        {
            if (!File.Exists(strPath))
            {
                HyTrace.WriteLineError("VerifyCRC::File does not exist.");
                return 0;
            }

            UInt32 calCrc = 0;
            UInt32 orgCrc = 0;
            string[] arrLines = File.ReadAllLines(strPath);
            calCrc = GenerateCrc(arrLines, out orgCrc);

            // A stored value of 0 cannot be told apart from a missing marker.
            if (orgCrc != 0)
            {
                if (orgCrc == calCrc)
                {
                    HyTrace.WriteLineInfo("CRC Verify OK.");
                    return 1;
                }
                else
                {
                    HyTrace.WriteLineInfo("CRC Fail::G Code was modified by user.");
                    return -1;
                }
            }
            else
            {
                HyTrace.WriteLineInfo("There is not CRC marking.");
                return 0;
            }
        }

        private static byte[] GetBytes(string str)
        {
            // Two bytes per char, copied from the UTF-16 code units in memory order.
            byte[] bytes = new byte[str.Length * sizeof(char)];
            Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
            return bytes;
        }

        public void MarkCrcData(string strPath)
        {
            if (!File.Exists(strPath))
            {
                HyTrace.WriteLineError("MarkCrcData::File does not exist.");
                return;
            }

            // The timer covers reading the file and computing the sum, not the append.
            object objPerformance = WinUtil.StartTimeCheck("GenerateCRC");
            UInt32 calCrc = 0;
            UInt32 orgCrc = 0;
            string[] arrLines = File.ReadAllLines(strPath);
            // An existing ";CRC" line is left out of the sum, so marking an already marked file
            // appends a second line with the same value, and verification reads the last one.
            calCrc = GenerateCrc(arrLines, out orgCrc);
            WinUtil.EndTimeCheck(objPerformance);

            StreamWriter writer = File.AppendText(strPath);
            string strCrc = string.Format(";CRC[{0}]\n", calCrc);
            writer.Write(strCrc);
            writer.Close();

            HyTrace.WriteLineInfo("CRC Value[%d]", calCrc);
        } 
        #endregion
    }
}
