/*
 * Wraps the SevenZip managed library to gzip and un-gzip byte arrays in memory, extract archives
 * into a folder (and, in one variant, archives nested inside them), and pack a folder into an
 * archive. Every operation needs the native 7-Zip library path set first. Compress, Decompress and
 * CompresssDirectory set it on first use through the parameterless SetSevenZipDllPath unless
 * m_LoadLibrary is already true. ExtractFile and ExtractRecursive don't check the flag themselves.
 * The extract methods and CompresssDirectory catch any exception, write its message to the console
 * and return false; Compress and Decompress let exceptions reach the caller.
 */
using System;
using System.IO;
using Cubicreator.UICore;

namespace Cubicreator.ThirdParty.Util
{
    /// <summary>
    /// Static class
    /// Helper Methods for Zip, Rar, 7-zip file
    /// </summary>
    public static class ArchiveTool
    {
        /// <summary>
        /// Both SetSevenZipDllPath overloads set this flag. After the overload that takes
        /// a path, the next Compress, Decompress or CompresssDirectory call keeps that
        /// path.
        /// </summary>
        private static bool m_LoadLibrary = false;
        /// <summary>
        /// Looks for the DLL in the folder of the running executable, not in the working directory.
        /// </summary>
        public static void SetSevenZipDllPath()
        {
            // MainModule.FileName is the full path of the executable, so GetDirectoryName yields
            // its folder.
            string strCurrentPath = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
            string strLibraryPath = string.Empty;

            // The DLL is chosen by process bitness.
            if (Environment.Is64BitProcess)
            {
                strLibraryPath = Path.GetDirectoryName(strCurrentPath) + @"\7z64.dll";
            }
            else
            {
                strLibraryPath = Path.GetDirectoryName(strCurrentPath) + @"\7z32.dll";
            }
            SevenZip.SevenZipBase.SetLibraryPath(strLibraryPath);
            m_LoadLibrary = true;
        }

        public static void SetSevenZipDllPath(string strSevenZipDllPath)
        {
            SevenZip.SevenZipBase.SetLibraryPath(strSevenZipDllPath);
            m_LoadLibrary = true;
        }

        #region Compress or Decompress
        /// <summary>
        /// Compress Data
        /// </summary>
        /// <param name="data">Original Data</param>
        /// <returns>Compressed Data</returns>
        public static byte[] Compress(byte[] data)
        {
            if (!m_LoadLibrary)
            {
                SetSevenZipDllPath();
            }

            // Every call builds its own compressor, fixed to GZip at Normal level, so the output
            // can be read back by Decompress.
            SevenZip.SevenZipCompressor compress = new SevenZip.SevenZipCompressor();
            compress.ArchiveFormat = SevenZip.OutArchiveFormat.GZip;
            compress.CompressionLevel = SevenZip.CompressionLevel.Normal;

            using (MemoryStream srcStream = new MemoryStream(data))
            {
                using (MemoryStream destStream = new MemoryStream())
                {
                    compress.CompressStream(srcStream, destStream);
                    // ToArray copies the whole buffer regardless of the stream's current position.
                    return destStream.ToArray();
                }
            }
        }
        /// <summary>
        /// Decompress Data
        /// </summary>
        /// <param name="data">comressed Data</param>
        /// <returns>Decompressed Data</returns>
        public static byte[] Decompress(byte[] data)
        {
            if (!m_LoadLibrary)
            {
                SetSevenZipDllPath();
            }
            
            using (MemoryStream srcStream = new MemoryStream(data))
            using (MemoryStream destStream = new MemoryStream())
            {
                // Only entry 0 is extracted, which fits gzip data holding a single stream; any
                // further entries in other archive types are ignored.
                SevenZip.SevenZipExtractor extractor = new SevenZip.SevenZipExtractor(srcStream);
                extractor.ExtractFile(0, destStream);

                return destStream.ToArray();
            }
        }
        #endregion

        #region Extract ArchiveFile
        /// <summary>
        /// Extract File
        /// </summary>
        /// <param name="strFileName">Archive file path</param>
        /// <param name="strDestination">path where file contents are extracted</param>
        /// <returns></returns>
        public static bool ExtractFile(string strFileName, string strDestination)
        {
            try
            {
                // CreateDirectory also creates missing parent folders, so a deep destination path
                // is fine.
                if (!Directory.Exists(strDestination))
                {
                    Directory.CreateDirectory(strDestination);
                }

                using (SevenZip.SevenZipExtractor extractor = new SevenZip.SevenZipExtractor(strFileName))
                {
                    // Entries are extracted one at a time by their archive Index rather than by
                    // loop position.
                    for (int i = 0; i < extractor.ArchiveFileData.Count; i++)
                    {

                        extractor.ExtractFiles(strDestination, extractor.ArchiveFileData[i].Index);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return false;
        }
        /// <summary>
        /// Extract File recursively  
        /// </summary>
        /// <param name="strFileName">Archive file path</param>
        /// <param name="strDestination">path where file contents are extracted</param>
        /// <returns></returns>
        public static bool ExtractRecursive(string strFileName, string strDestination)
        {
            try
            {
                string strExtractFile = string.Empty;

                if (!Directory.Exists(strDestination))
                {
                    Directory.CreateDirectory(strDestination);
                }

                using (SevenZip.SevenZipExtractor extractor = new SevenZip.SevenZipExtractor(strFileName))
                {
                    for (int i = 0; i < extractor.ArchiveFileData.Count; i++)
                    {
                        // FileName is the entry's path inside the archive, and it is combined with
                        // strDestination below to find the extracted file.
                        strExtractFile = extractor.ArchiveFileData[i].FileName;
                        if (IsArchiveFile(strExtractFile))
                        {
                            // A nested archive is first extracted as a normal file, then unpacked
                            // in turn; the extracted archive file itself is left on disk.
                            extractor.ExtractFiles(strDestination, extractor.ArchiveFileData[i].Index);
                            FileInfo fileInfo = new FileInfo(Path.Combine(strDestination, strExtractFile));
                            // The nested target folder is the archive's full path with its
                            // extension replaced by a backslash: for "parts.zip" extracted into
                            // folder D, the contents go to D\parts\. The inner call's return value
                            // is not checked, so a failure inside a nested archive neither stops
                            // the loop nor changes this method's result.
                            ExtractRecursive(fileInfo.FullName, fileInfo.FullName.Replace(fileInfo.Extension, @"\"));
                        }
                        else
                        {
                            extractor.ExtractFiles(strDestination, extractor.ArchiveFileData[i].Index);
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return false;
        }
        /// <summary>
        /// Check if file is archive file 
        /// </summary>
        /// <param name="strFileName">File Name</param>
        /// <returns>true: mean archive file</returns>
        private static bool IsArchiveFile(string strFileName)
        {
            FileInfo fileInfo = new FileInfo(strFileName);
            // Only the last extension counts, compared without regard to case, so "model.TAR.gz"
            // matches ".GZ" and "notes.txt" returns false.
            switch (fileInfo.Extension.ToUpper())
            {
                case ".7Z":
                case ".ZIP":
                case ".RAR":
                case ".TAR":
                case ".GZ":
                case ".ARJ":
                case ".CAB":
                    return true;
                default:
                    return false;
            }
        }
        #endregion

        #region Creates the archive file
        /// <summary>
        /// Format and level come from the caller; any exception is reported on the console and
        /// turned into a false return.
        /// </summary>
        public static bool CompresssDirectory(string strFolder, string strArchiveFilePath
            , SevenZip.OutArchiveFormat format, SevenZip.CompressionLevel compressionLevel)
        {
            try
            {
                if (!m_LoadLibrary)
                {
                    SetSevenZipDllPath();
                }

                SevenZip.SevenZipCompressor compress = new SevenZip.SevenZipCompressor();
                compress.ArchiveFormat = format;
                compress.CompressionLevel = compressionLevel;
                compress.CompressionMethod = SevenZip.CompressionMethod.Default;
                compress.VolumeSize = 0;

                compress.CompressDirectory(strFolder, strArchiveFilePath, true);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
            return true;
        }
        #endregion
    }
}
