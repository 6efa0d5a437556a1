// Stand-in for the SevenZipSharp library (namespace SevenZip), which is not served: only what
// ArchiveTool calls. The work goes to System.IO.Compression: GZip streams through GZipStream,
// Zip archives through ZipArchive (7z/RAR archives and the 7z native library are not handled).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace SevenZip
{
    public enum OutArchiveFormat
    {
        Zip,
        GZip,
    }

    public enum CompressionLevel
    {
        Normal,
    }

    public enum CompressionMethod
    {
        Default,
    }

    public struct ArchiveFileInfo
    {
        public int Index;
        public string FileName;
    }

    public abstract class SevenZipBase
    {
        // The 7z library is not used; the path is only kept.
        public static string LibraryPath { get; private set; }

        public static void SetLibraryPath(string libraryPath)
        {
            LibraryPath = libraryPath;
        }
    }

    public class SevenZipCompressor : SevenZipBase
    {
        public OutArchiveFormat ArchiveFormat { get; set; }
        public CompressionLevel CompressionLevel { get; set; }
        public CompressionMethod CompressionMethod { get; set; }
        public long VolumeSize { get; set; }

        /// <summary>
        /// Only ArchiveFormat is read here: GZip compresses the stream as is, and any other format
        /// wraps it as a single Zip entry named data. CompressionLevel, CompressionMethod and
        /// VolumeSize are never read, so the output is always one volume at Optimal level, whereas
        /// SevenZipSharp applies these settings.
        /// </summary>
        public void CompressStream(Stream inStream, Stream outStream)
        {
            if (ArchiveFormat == OutArchiveFormat.GZip)
            {
                using (GZipStream gzip = new GZipStream(outStream, System.IO.Compression.CompressionLevel.Optimal, true))
                    inStream.CopyTo(gzip);
                return;
            }
            using (ZipArchive zip = new ZipArchive(outStream, ZipArchiveMode.Create, true))
            using (Stream entry = zip.CreateEntry("data", System.IO.Compression.CompressionLevel.Optimal).Open())
                inStream.CopyTo(entry);
        }

        /// <summary>
        /// This stub always writes a Zip archive whatever ArchiveFormat holds, whereas
        /// SevenZipSharp writes the format that property names.
        /// </summary>
        public void CompressDirectory(string directory, string archiveName, bool recursion)
        {
            string strRoot = Path.GetFullPath(directory).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            using (FileStream fs = new FileStream(archiveName, FileMode.Create))
            using (ZipArchive zip = new ZipArchive(fs, ZipArchiveMode.Create))
            {
                foreach (string strFile in Directory.GetFiles(strRoot, "*", recursion ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
                {
                    string strEntry = strFile.Substring(strRoot.Length).Replace(Path.DirectorySeparatorChar, '/');
                    using (Stream entry = zip.CreateEntry(strEntry, System.IO.Compression.CompressionLevel.Optimal).Open())
                    using (FileStream input = File.OpenRead(strFile))
                        input.CopyTo(entry);
                }
            }
        }
    }

    /// <summary>
    /// Reads a Zip archive, or a GZip stream as an archive of one entry.
    /// </summary>
    public class SevenZipExtractor : SevenZipBase, IDisposable
    {
        private Stream m_Stream;
        private ZipArchive m_Zip;
        private List<ArchiveFileInfo> m_Files = new List<ArchiveFileInfo>();

        public SevenZipExtractor(string archiveFullName)
            : this(File.OpenRead(archiveFullName), Path.GetFileNameWithoutExtension(archiveFullName))
        {
        }

        public SevenZipExtractor(Stream archiveStream)
            : this(archiveStream, "data")
        {
        }

        // strGZipName: the name of the single entry of a GZip stream.
        private SevenZipExtractor(Stream archiveStream, string strGZipName)
        {
            m_Stream = archiveStream;
            bool bGZip = archiveStream.ReadByte() == 0x1F && archiveStream.ReadByte() == 0x8B;
            archiveStream.Position = 0;
            if (bGZip)
            {
                m_Files.Add(new ArchiveFileInfo { Index = 0, FileName = strGZipName });
                return;
            }
            m_Zip = new ZipArchive(archiveStream, ZipArchiveMode.Read, true);
            for (int i = 0; i < m_Zip.Entries.Count; i++)
                m_Files.Add(new ArchiveFileInfo { Index = i, FileName = m_Zip.Entries[i].FullName });
        }

        public IList<ArchiveFileInfo> ArchiveFileData
        {
            get { return m_Files; }
        }

        public void ExtractFile(int index, Stream stream)
        {
            if (m_Zip == null)
            {
                m_Stream.Position = 0;
                using (GZipStream gzip = new GZipStream(m_Stream, CompressionMode.Decompress, true))
                    gzip.CopyTo(stream);
                return;
            }
            using (Stream entry = m_Zip.Entries[index].Open())
                entry.CopyTo(stream);
        }

        public void ExtractFiles(string directory, params int[] indexes)
        {
            foreach (int index in indexes)
            {
                string strName = m_Files[index].FileName;
                string strPath = Path.Combine(directory, strName.Replace('/', Path.DirectorySeparatorChar));
                if (strName.EndsWith("/"))
                {
                    Directory.CreateDirectory(strPath);
                    continue;
                }
                Directory.CreateDirectory(Path.GetDirectoryName(strPath));
                using (FileStream fs = new FileStream(strPath, FileMode.Create))
                    ExtractFile(index, fs);
            }
        }

        public void Dispose()
        {
            if (m_Zip != null)
                m_Zip.Dispose();
            m_Stream.Dispose();
        }
    }
}
