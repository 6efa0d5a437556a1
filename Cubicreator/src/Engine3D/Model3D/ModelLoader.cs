/*
 * Moves triangle meshes between files and flat float arrays that hold three floats per vertex and
 * nine per triangle. Export writes OBJ text or binary STL from such arrays, or gathers every
 * printable model of a 3D view into one mesh and writes it as standard binary STL. Import fills a
 * SimpleMesh: ImportSTL_Async reads the binary header and falls back to ImportSTLAscii_Async when
 * the file size does not match, while ImportObj_Async parses OBJ lines. The importers report
 * progress through HyStatusManager for a BackgroundWorker, treat a false return as a cancel, and
 * show errors through ShowMessageBoxParent, which hands the dialog to the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Cubicreator.ThirdParty.Platform;
using Cubicreator.ThirdParty.Util;
using OpenTK;
using Cubicreator.UICore;

namespace Cubicreator.Engine3D.Model3D
{
    /// <summary>
    /// All members are static, so callers use the class without creating an instance.
    /// </summary>
    public class ModelLoader
    {
        public ModelLoader()
        {
        }

        public static void StartAction(string name)
        {
        }

        /// <summary>
        /// Writes an OBJ file with one 'v' line per vertex, then one 'vn' line per face normal when
        /// withNormals is set, then one 'f' line per triangle. Corners are numbered from 1 in array
        /// order, so triangle i uses vertices 3i+1 to 3i+3 and normal i+1; for i = 1 that gives 'f
        /// 4//2 5//2 6//2'. faceNormals must hold three floats per triangle when withNormals is
        /// true.
        /// </summary>
        public static void ExportObj(string filename, bool withNormals, float[] vertices, float[] faceNormals)
        {
            // A null array returns before the file is opened, so no file is created or truncated.
            if (vertices == null)
            {
                return;
            }

            FileStream fs = File.Open(filename, FileMode.Create);

            TextWriter bw = new EnglishStreamWriter(fs);

            // Integer division drops any trailing one or two floats that do not form a whole
            // vertex.
            for (int i = 0; i < vertices.Length / 3; i++)
            {
                int k = i * 3;
                bw.Write("v ");
                bw.Write(vertices[k + 0]);
                bw.Write(" ");
                bw.Write(vertices[k + 1]);
                bw.Write(" ");
                bw.WriteLine(vertices[k + 2]);
            }

            if (withNormals)
            {
                for (int i = 0; i < faceNormals.Length / 3; i++)
                {
                    int k = i * 3;
                    bw.Write("vn ");
                    bw.Write(faceNormals[k + 0]);
                    bw.Write(" ");
                    bw.Write(faceNormals[k + 1]);
                    bw.Write(" ");
                    bw.WriteLine(faceNormals[k + 2]);
                }
            }

            // OBJ indices are 1-based, so start is added to every vertex and normal index.
            int start = 1;
            // Nine floats make one triangle, so vertices.Length / 9 is the face count.
            for (int i = 0; i < vertices.Length / 9; i++)
            {
                int v0 = i * 3 + start;
                int v1 = v0 + 1;
                int v2 = v0 + 2;
                bw.Write("f ");
                bw.Write(v0);
                if (withNormals)
                {
                    // The 'v//vn' form gives a corner its vertex and normal with no texture index;
                    // all three corners share the face's normal.
                    bw.Write("//");
                    bw.Write(i + start);
                }
                bw.Write(" ");
                bw.Write(v1);
                if (withNormals)
                {
                    bw.Write("//");
                    bw.Write(i + start);
                }
                bw.Write(" ");
                bw.Write(v2);
                if (withNormals)
                {
                    bw.Write("//");
                    bw.Write(i + start);
                }
                bw.WriteLine();
            }

            // Closing the writer flushes buffered text to the stream before the stream itself is
            // closed.
            bw.Close();
            fs.Close();
        }

        /// <summary>
        /// Appends to the end of the file (creating it if absent) a 4-byte value of vertices.Length
        /// / 3, followed by 36 bytes per triangle: three corners of three floats each, with no
        /// normal and no attribute bytes.
        /// </summary>
        public static void AppendToStlFile(string filename, float[] vertices)
        {
            FileStream fs = File.Open(filename, FileMode.Append);
            BinaryWriter bw = new BinaryWriter(fs);

            int nVertices = vertices.Length / 3;
            bw.Write(nVertices);
            // nVertices / 3 triangles, each read from its own nine-float block starting at i * 9.
            for (int i = 0; i < nVertices / 3; i++)
            {
                int k = i * 9;
                for (int j = 0; j < 3; j++)
                {
                    bw.Write((float)vertices[k + j * 3 + 0]);
                    bw.Write((float)vertices[k + j * 3 + 1]);
                    bw.Write((float)vertices[k + j * 3 + 2]);
                }
            }
            bw.Close();
        }

        /// <summary>
        /// Writes into a new or truncated file a 4-byte value of vertices.Length / 3, then for each
        /// triangle an optional 12-byte normal from faceNormals[i*3] to faceNormals[i*3+2] followed
        /// by its three corners. Example: 18 floats give a value of 6 and two triangle records of
        /// 36 bytes, or 48 bytes each with normals.
        /// </summary>
        public static void ExportSTL(string filename, bool withNormals, float[] vertices, float[] faceNormals)
        {
            FileStream fs = File.Open(filename, FileMode.Create);
            BinaryWriter bw = new BinaryWriter(fs);

            int nVertices = vertices.Length / 3;
            bw.Write(nVertices);
            for (int i = 0; i < nVertices / 3; i++)
            {
                if (withNormals)
                {
                    int k = i * 3;
                    bw.Write(faceNormals[k + 0]);
                    bw.Write(faceNormals[k + 1]);
                    bw.Write(faceNormals[k + 2]);
                }
                int kk = i * 9;
                for (int j = 0; j < 3; j++)
                {
                    bw.Write((float)vertices[kk + j * 3 + 0]);
                    bw.Write((float)vertices[kk + j * 3 + 1]);
                    bw.Write((float)vertices[kk + j * 3 + 2]);
                }
            }
            bw.Close();
            fs.Close();
        }

        /// <summary>
        /// Saves all printable models of the view as one binary STL file
        /// </summary>
        /// <param name="bw"></param>
        /// <param name="o3DControl"></param>
        /// <param name="_filename"></param>
        /// <returns></returns>
        public static bool ExportSTL(BackgroundWorker bw, Hy3DControl o3DControl, string _filename)
        {
            // Local scratch model that receives the merged vertices of every printable model so
            // normals can be built over the whole set.
            Hy3DPrintModel _model = new Hy3DPrintModel(null, "unknown_printModel", 0);

            ///// 1: Calculate the number of Vertices
            int nTotalVertices = 0;
            int nOffset = 0;
            // The first pass only sums sizes so the merged float array, sized by this sum, can be
            // allocated once before the second pass fills it.
            foreach (Hy3DPrintModel model in o3DControl.Get3DView().GetPrintableModelEnumerator())
            {
                nTotalVertices += model.GetVerticesCount();
            }

            //// If the vertices are less than 1
            if (nTotalVertices == 0)
            {
                // Nothing is written and no file is created when the view holds no printable
                // geometry.
                ShowMessageBoxParent("Failed to save model", "There is no model to save.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            // Progress reaches 0.25 before merging and 0.5 after normals are built; the write loop
            // below only reports values above 0.5, so the reported value keeps rising.
            HyStatusManager.GetInstance().UpdateProgressAsync(bw, 0.25, "Saving model", _filename, "");

            /////2 : Mesh에서 VBO를 가져온다.
            {
                float[] vertices = new float[nTotalVertices];
                foreach (Hy3DPrintModel model in o3DControl.Get3DView().GetPrintableModelEnumerator())
                {
                    // Each model is copied into the array at nOffset, and the returned count
                    // advances nOffset so the next model is placed right after it, in enumerator
                    // order.
                    nOffset += model.GetTransformedVertices(ref vertices, nOffset, new RHVector3());
                }
                _model.Mesh.SetVertices(vertices);

                /// calculates normals
                _model.Mesh.MakeNormal();

                _model.UpdateBoundary();
                HyStatusManager.GetInstance().UpdateProgressAsync(bw, 0.5, "Saving model", _filename, "");
                {
                    //// Declear the variables
                    float[] vertexList = _model.Mesh.GetVertices();
                    float[] normalList = _model.Mesh.GetNormals();

                    // Standard binary STL layout: an 80-byte header, a 4-byte triangle count, then
                    // 50 bytes per triangle (12 for the normal, 36 for three corners, 2 attribute
                    // bytes). This matches the 84 + 50 * count size that ImportSTL_Async checks.
                    FileStream fs = File.Open(_filename, FileMode.Create);
                    BinaryWriter bw1 = new BinaryWriter(fs);

                    // Nine floats per triangle, so this counts triangles; 900 floats give 100.
                    int totalVertices = vertexList.Length / 9;

                    // write stl header
                    int tmpInt = 0;
                    // Twenty zero-valued 4-byte ints fill the 80-byte header.
                    for (int i = 0; i < 20; i++)
                    {
                        bw1.Write(tmpInt);
                    }

                    bw1.Write(totalVertices);

                    double percent = 0.0;
                    for (int i = 0; i < totalVertices; i++)
                    {
                        // Notify 

                        percent = (double)(i) / (double)(totalVertices);
                        // Values up to 0.5 are skipped here since 0.5 was already reported before
                        // writing began.
                        if (percent > 0.5)
                            HyStatusManager.GetInstance().UpdateProgressAsync(bw, percent, "Saving model", _filename, "");

                        int k = i * 9;
                        // The facet normal is read from the first three floats of the triangle's
                        // nine-float block in normalList, at the same offset as its first corner.
                        bw1.Write(normalList[k + 0]);
                        bw1.Write(normalList[k + 1]);
                        bw1.Write(normalList[k + 2]);
                        int k1 = i * 9;
                        for (int j = 0; j < 3; j++)
                        {
                            bw1.Write((float)vertexList[k1 + j * 3 + 0]);
                            bw1.Write((float)vertexList[k1 + j * 3 + 1]);
                            bw1.Write((float)vertexList[k1 + j * 3 + 2]);
                        }
                        // A zero two-byte attribute field completes the 50-byte record.
                        bw1.Write((short)0);
                    }

                    bw1.Close();
                    fs.Close();
                }
            }

            return true;
        }

        /// <summary>
        /// Parses three space-separated numbers such as '1.5 -2 0.25' into a vector. The first two
        /// are cut at the first space with the rest trimmed, so extra spaces between fields are
        /// tolerated; the third is parsed from the whole remainder. Fewer than three fields throw
        /// 'Format error', while a field that does not parse becomes 0 because TryParse sets its
        /// out value to 0 on failure.
        /// </summary>
        private static RHVector3 ExtractVector(string s)
        {
            s = s.Trim().Replace("  ", " ");
            int idx = s.IndexOf(' ');
            if (idx < 0)
            {
                throw new Exception("Format error");
            }
            double f1, f2, f3;

            double.TryParse(s.Substring(0, idx), System.Globalization.NumberStyles.Float, HyValue.format, out f1);
            s = s.Substring(idx).Trim();
            idx = s.IndexOf(' ');
            if (idx < 0)
            {
                throw new Exception("Format error");
            }
            double.TryParse(s.Substring(0, idx), System.Globalization.NumberStyles.Float, HyValue.format, out f2);
            s = s.Substring(idx).Trim();

            double.TryParse(s, System.Globalization.NumberStyles.Float, HyValue.format, out f3);
            RHVector3 v = new RHVector3(f1, f2, f3);

            return v;
        }

        /// <summary>
        /// Fills the whole buffer, looping because Stream.Read may return fewer bytes than asked;
        /// an early end of stream throws EndOfStreamException stating how many bytes were still
        /// missing.
        /// </summary>
        private static void ReadArray(Stream stream, byte[] data)
        {
            int index = 0;
            int left = data.Length;

            while (left > 0)
            {
                int read = stream.Read(data, index, (int)left);
                if (read <= 0)
                {
                    throw new EndOfStreamException(
string.Format("End of stream reached with {0} bytes left to read", left));
                }
                left -= read;
                index += read;
            }
        }

        /// <summary>
        /// Appends the vector as three floats. A false return from AddLast becomes an
        /// ArgumentException, which the importers catch, so an oversized model ends the load
        /// through their error handling; a failure on Y or Z leaves the earlier components already
        /// appended.
        /// </summary>
        private static void AddLast(HySimpleArray<float> list, RHVector3 v)
        {
            if (!list.AddLast((float)v.X) || !list.AddLast((float)v.Y) || !list.AddLast((float)v.Z))
            {
                throw new ArgumentException("Model size is too large.");
            }
        }

        /// <summary>
        /// Reads three consecutive 4-byte floats at _index, _index + 4 and _index + 8 with
        /// BitConverter, which follows the machine's byte order; a binary STL face uses this for
        /// its normal at offset 0 and its corners at 12, 24 and 36.
        /// </summary>
        public static RHVector3 ExtractVector(ref byte[] _data, int _index)
        {
            RHVector3 v = new RHVector3();
            float _x = BitConverter.ToSingle(_data, _index);
            float _y = BitConverter.ToSingle(_data, _index + 4);
            float _z = BitConverter.ToSingle(_data, _index + 8);

            v.Set((float)_x, (float)_y, (float)_z);
            return v;
        }

        /// <summary>
        /// Loads an OBJ file into mesh.vertices as flat triangles, three floats per corner,
        /// expanding each face by looking up its corners in the 'v' list gathered so far. Returns
        /// false when the file yields no vertices, on a cancel, on an out-of-range face index or on
        /// any caught exception; whatever was already appended stays in the mesh.
        /// </summary>
        public static bool ImportObj_Async(BackgroundWorker bw, string filename, SimpleMesh mesh)
        {
            bool cancel = false;

            try
            {
                // The path is split at the last backslash (or system separator). With none, it gives
                // -1, so the folder is empty and the whole string is the file name.
                int iSeparator = filename.LastIndexOfAny(new char[] { '\\', Path.DirectorySeparatorChar });
                HyValue.GetInstance().LoadedFilePath = filename.Substring(0, iSeparator + 1);
                HyValue.GetInstance().LoadedSafedFile = filename.Substring(iSeparator + 1);

                // Both Windows and Unix line endings are split; StringSplitOptions.None keeps
                // empty lines, which the loop skips.
                string[] lines = File.ReadAllText(filename).Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
                int nVertices = 0;
                int nNormals = 0;

                int k = 0;
                int nLines = lines.Length;

                List<RHVector3> vertices = new List<RHVector3>();
                List<RHVector3> normals = new List<RHVector3>();

                HySimpleArray<float> vlist = mesh.vertices;
                HySimpleArray<float> nlist = mesh.normals;

                foreach (string l in lines)
                {
                    k++;
                    // A false return from the progress update is taken as a cancel; the current
                    // line is still processed and the loop stops at its end.
                    if (!HyStatusManager.GetInstance().UpdateProgressAsync(bw, (double)k / (double)nLines, "Loading model", HyValue.GetInstance().LoadedSafedFile, ""))
                    {
                        cancel = true;
                    }

                    // Lower-casing makes the 'v', 'vn' and 'f' keywords case-insensitive; lines
                    // with no space, such as a bare keyword, are skipped below.
                    string line = l.Trim().ToLower();
                    if ((line.Length == 0) || (line.StartsWith("#")))
                        continue;

                    int idx = line.IndexOf(" ");
                    if (idx < 0)
                    {
                        continue;
                    }

                    string code = line.Substring(0, idx);

                    if (code == "v")
                    {
                        // Vertices and normals are kept in reading order so face indices can refer
                        // back to them; since nVertices is the count so far, a face can only use
                        // vertices defined above it.
                        RHVector3 p = ExtractVector(line.Substring(idx + 1));
                        vertices.Add(p);
                        nVertices++;
                    }
                    else if (code == "vn")
                    {
                        RHVector3 n = ExtractVector(line.Substring(idx + 1));
                        normals.Add(n);
                        nNormals++;
                    }
                    else if (code == "f")
                    {
                        // Corners are split on spaces; each may be 'v', 'v/vt', 'v//vn' or
                        // 'v/vt/vn', and only the first and third slash fields are read.
                        line = line.Substring(idx + 1).Replace("  ", " ");
                        string[] strArray = line.Split(' ');
                        var vidx = new int[strArray.Length];
                        var nidx = new int[strArray.Length];
                        RHVector3 n = null;

                        idx = 0;
                        foreach (var s in strArray)
                        {
                            string[] s1 = s.Split('/');
                            if (s1.Length > 0)
                            {
                                // Positive indices are 1-based and are decremented; negative ones
                                // count back from the last vertex read, so -1 with 5 vertices
                                // gives 4. A result outside 0 to nVertices - 1 cancels the load.
                                HyConvert.TryParse(s1[0], out vidx[idx]);

                                if (vidx[idx] < 0)
                                {
                                    vidx[idx] += nVertices;
                                }
                                else
                                {
                                    vidx[idx]--;
                                }
                                if ((vidx[idx] < 0) || (vidx[idx] >= nVertices))
                                {
                                    cancel = true;
                                    break;
                                }
                            }
                            // Only the first corner with a usable normal index sets n; later
                            // corners' normal fields are not parsed.
                            if ((s1.Length > 2) && (n == null))
                            {
                                HyConvert.TryParse(s1[2], out nidx[idx]);

                                if (nidx[idx] < 0)
                                {
                                    nidx[idx] += nNormals;
                                }
                                else
                                {
                                    nidx[idx]--;
                                }
                                if ((nidx[idx] >= 0) && (nidx[idx] < nNormals))
                                {
                                    n = normals[nidx[idx]];
                                }
                            }
                            idx++;
                        }

                        // Triangles are copied as they are and quads are split into corners
                        // (0,1,2) and (0,2,3), so 'f 1 2 3 4' yields two triangles; faces with any
                        // other corner count add nothing.
                        if (strArray.Length == 3)
                        {
                            AddLast(vlist, vertices[vidx[0]]);
                            AddLast(vlist, vertices[vidx[1]]);
                            AddLast(vlist, vertices[vidx[2]]);
                        }
                        else if (strArray.Length == 4)
                        {
                            AddLast(vlist, vertices[vidx[0]]);
                            AddLast(vlist, vertices[vidx[1]]);
                            AddLast(vlist, vertices[vidx[2]]);

                            AddLast(vlist, vertices[vidx[0]]);
                            AddLast(vlist, vertices[vidx[2]]);
                            AddLast(vlist, vertices[vidx[3]]);
                        }
                    }

                    if (cancel)
                        break;
                }
            }
            catch (Exception ex)
            {
                // Parse errors, a missing file or an oversized model end up here; the error is
                // logged and the load reported as failed.
                HyTrace.WriteLineError(ex);
                cancel = true;
            }

            // An empty result shows a message and returns false even when no error occurred.
            if (mesh.vertices.Count == 0)
            {
                ShowMessageBoxParent("Failed to load OBJ", "File is empty. Check the file.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            return !(cancel);
        }

        /// <summary>
        /// Parses ASCII STL by keyword search over the whole text, each 'facet ... endfacet' block
        /// giving one normal and three corners. It is only called from ImportSTL_Async inside that
        /// method's try block, so an exception from a malformed block is handled there.
        /// </summary>
        private static bool ImportSTLAscii_Async(BackgroundWorker bw, string filename, SimpleMesh mesh)
        {
            var vlist = mesh.vertices;
            var nlist = mesh.normals;

            int idx = 0;
            int eindex, sindex, offset;
            string filetext = File.ReadAllText(filename);
            int count = 0;
            int strLength = filetext.Length;

            // Searches are case-insensitive and restart after the previous 'endfacet'; the loop
            // runs while 'facet' is found at a position above 0.
            while ((eindex = filetext.IndexOf("facet", idx, StringComparison.CurrentCultureIgnoreCase)) > 0)
            {
                count++;
                // Progress is the character position over the text length; a cancel returns false
                // at once, keeping the facets already added.
                if (!HyStatusManager.GetInstance().UpdateProgressAsync(bw, (double)idx / (double)strLength, "Loading model", HyValue.GetInstance().LoadedSafedFile, ""))
                {
                    return false;
                }
                sindex = filetext.IndexOf("endfacet", eindex + 5, StringComparison.CurrentCultureIgnoreCase);

                // Adding 6 skips the word 'normal', so the text up to 'outer loop' holds the three
                // normal components, which are then scaled to unit length.
                offset = filetext.IndexOf("normal", eindex, StringComparison.CurrentCultureIgnoreCase) + 6;
                eindex = filetext.IndexOf("outer loop", offset, StringComparison.CurrentCultureIgnoreCase);
                var n = ExtractVector(filetext.Substring(offset, eindex - offset));
                n.NormalizeSafe();

                eindex = eindex + "outer loop".Length;
                // The first corner runs from just past the first 'vertex' to the next 'vertex';
                // adding 7 then skips 'vertex' plus one separator character for the second and
                // third corners, the last ending at 'endloop'.
                offset = filetext.IndexOf("vertex", eindex, StringComparison.CurrentCultureIgnoreCase) + 6;
                eindex = filetext.IndexOf("vertex", offset, StringComparison.CurrentCultureIgnoreCase);
                var v1 = ExtractVector(filetext.Substring(offset, eindex - offset));

                eindex = eindex + 7;
                offset = filetext.IndexOf("vertex", eindex, StringComparison.CurrentCultureIgnoreCase);
                var v2 = ExtractVector(filetext.Substring(eindex, offset - eindex));

                offset = offset + 7;
                eindex = filetext.IndexOf("endloop", offset, StringComparison.CurrentCultureIgnoreCase);
                var v3 = ExtractVector(filetext.Substring(offset, eindex - offset));

                // Continuing past 'endfacet' keeps the next search from matching 'facet' inside
                // that same keyword.
                idx = sindex + "endfacet".Length;

                AddLast(vlist, v1);
                AddLast(vlist, v2);
                AddLast(vlist, v3);
                // One normal is stored per triangle, while its three corners go to vlist.
                AddLast(nlist, n);
            }

            if (mesh.vertices.Count == 0)
            {
                ShowMessageBoxParent("Failed to load STL", "File is empty. Check the file.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Loads an STL file into the mesh, treating it as binary only when its length equals 84 +
        /// 50 * faceCount and otherwise re-reading it as ASCII text. Each binary face adds three
        /// corners to mesh.vertices and one normal to mesh.normals. It returns false on a cancel or
        /// when nothing was loaded; a caught error shows its message, and if faces were added
        /// before it the method still returns true.
        /// </summary>
        public static bool ImportSTL_Async(BackgroundWorker bw, string filename, SimpleMesh mesh)
        {
            var vlist = mesh.vertices;
            var nlist = mesh.normals;

            ModelLoader.StartAction("L_LOADING");
            try
            {
                // Stores the folder and bare file name as the OBJ loader does; the progress text
                // shows the file name.
                int iSeparator = filename.LastIndexOfAny(new char[] { '\\', Path.DirectorySeparatorChar });
                HyValue.GetInstance().LoadedFilePath = filename.Substring(0, iSeparator + 1);
                HyValue.GetInstance().LoadedSafedFile = filename.Substring(iSeparator + 1);

                FileStream fs = File.OpenRead(filename);
                byte[] header = new byte[80];
                ReadArray(fs, header);
                BinaryReader br = new BinaryReader(fs);
                // BinaryReader reads little-endian, matching the STL count field after the 80-byte
                // header.
                int nFaces = br.ReadInt32();

                // Check binary-ness by file-size.
                if (fs.Length != (84 + (nFaces * 50)))
                {
                    // For example 12 faces need 84 + 600 = 684 bytes; any other length closes this
                    // stream and sends the file to the ASCII parser.
                    fs.Close();
                    return ImportSTLAscii_Async(bw, filename, mesh);
                }

                long totalBytes = br.BaseStream.Length;
                // Each face record is 50 bytes: four 12-byte vectors (normal, then three corners)
                // plus a 2-byte attribute field that is read but not used.
                int faceByteSize = (4 * 3 * 4) + 2;
                RHVector3[] verts = new RHVector3[4];
                byte[] faceData = new byte[faceByteSize];

                for (int i = 0; i < nFaces; i++)
                {
                    if (!HyStatusManager.GetInstance().UpdateProgressAsync(bw, (double)i / (double)nFaces, "Loading model", HyValue.GetInstance().LoadedSafedFile, ""))
                    {
                        br.Close();
                        fs.Close();
                        return false;
                    }

                    faceData = br.ReadBytes(faceByteSize);
                    int offset = 0;
                    for (int j = 0; j < 4; ++j)
                    {
                        // verts[0] is the facet normal and verts[1] to verts[3] the corners, read
                        // at offsets 0, 12, 24 and 36.
                        verts[j] = ExtractVector(ref faceData, offset);
                        offset += 12;
                    }
                    AddLast(vlist, verts[1]);
                    AddLast(vlist, verts[2]);
                    AddLast(vlist, verts[3]);
                    AddLast(nlist, verts[0]);
                }
                br.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                HyTrace.WriteLineError(ex);
                // The box shows the exception's message; execution then falls through to the
                // empty-mesh check below.
                ShowMessageBoxParent("Failed to load STL", ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (mesh.vertices.Count == 0)
            {
                ShowMessageBoxParent("Failed to load STL", "File is empty. Check the file.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Shows a message box owned by the main window, looked up by name through
        /// HyFormEditorManager. MessageBox.Show takes the text before the caption, so strMessage
        /// appears as the title and strCaption as the body; callers pass the title first. From a
        /// worker thread the box is queued to the UI thread with BeginInvoke and this method
        /// returns without waiting for it.
        /// </summary>
        private static void ShowMessageBoxParent(string strMessage, string strCaption, MessageBoxButtons btn, MessageBoxIcon icon)
        {
            CubiCreatorMainWindow mainWindow = (CubiCreatorMainWindow)HyFormEditorManager.GetInstance().GetEditor("frmCubiCreatorMainWindow");

            var inv = new MethodInvoker(delegate
            {
                MessageBox.Show(mainWindow, strCaption, strMessage, btn, icon);
            });

            if (mainWindow.InvokeRequired)
            {
                mainWindow.BeginInvoke(inv);
            }
            else
            {
                MessageBox.Show(mainWindow, strCaption, strMessage, btn, icon);
            }
        }
    }
}
