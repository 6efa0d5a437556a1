/*
 * Binds the native slicing engine, shipped as separate 32-bit and 64-bit DLLs, and routes every
 * call to one build or the other by checking WinApi.Is64Bit() at call time. DoSlicing turns one
 * command-line string into an argument array and hands it, with a message callback, to the
 * engine's entry point. DoSliceAndOutlineData passes a SimpleModel by reference to the engine's
 * slicing export and returns that export's integer result. The nested structs cross the native
 * boundary as they are, so their field order and types must match what the engine reads and
 * writes.
 */
using System.Runtime.InteropServices;
using System.Linq;
using System.Collections.Generic;

namespace Cubicreator.ThirdParty.Platform
{
    public static class HyCubiEngineApi
    {
        #region Unmanaged function
        /// <summary>
        /// EntryPoint gives the DLL export's decorated C++ name exactly as exported, so renaming
        /// the C# method has no effect on binding, but the string must not change.
        /// </summary>
        [DllImport("CubiEngine_64.dll", EntryPoint = "?CubiEngine64@@YAHHPEAPEADP6AHPEAD@Z@Z", CallingConvention = CallingConvention.Cdecl)]
        static extern int CubiEngine64(int nCount, string[] arrArgument, DelegateNotify cb);

        [DllImport("CubiEngine_32.dll", EntryPoint = "?CubiEngine32@@YAHHPAPADP6GHPAD@Z@Z", CallingConvention = CallingConvention.Cdecl)]
        static extern int CubiEngine32(int nCount, string[] arrArgument, DelegateNotify cb);

        [DllImport("CubiEngine_64.dll", EntryPoint = "?SliceModel64@@YAHPEAUSModel@@M_N11@Z", CallingConvention = CallingConvention.Cdecl)]
        static extern int SliceModel64(ref SimpleModel simpleModel, float sliceZ, bool dirty, bool keepNoneClosed, bool extensiveStitching);

        [DllImport("CubiEngine_32.dll", EntryPoint = "?SliceModel32@@YAHPEAUSModel@@M_N1@Z", CallingConvention = CallingConvention.Cdecl)]
        static extern int SliceModel32(ref SimpleModel simpleModel, float sliceZ, bool dirty, bool keepNoneClosed, bool extensiveStitching);

        #endregion
        #region Structure Define
        /// <summary>
        /// Passed by ref to native code, so adding, removing or reordering fields changes the
        /// layout the engine sees.
        /// </summary>
        public struct SimpleModel
        {
            public int size;
            public unsafe float* buffer;
            public float posX;
            public float posY;
            public float posZ;
            public float initialLayerThickness;
            public float layerThickness;
            public int fixHorrible;
            public int reserved;
            public unsafe _HyOutlines* OutLines;
        }

        /// <summary>
        /// Outlines nest as counted arrays of pointers: outlines hold LayerSize layer pointers,
        /// each layer holds PartSize part pointers, and each part holds PolygonSize polygon
        /// pointers.
        /// </summary>
        public struct _HyOutlines
        {
            public int LayerSize;
            public unsafe _HyLayer** Layers;
        }

        public struct _HyLayer
        {
            public int PartSize;
            public unsafe _HyPart** Parts;
        }

        public struct _HyPart
        {
            public int PolygonSize;
            public unsafe _Polygon** Polygons;
        }

        /// <summary>
        /// A polygon's points are a raw float array of Size entries at Data.
        /// </summary>
        public struct _Polygon
        {
            public unsafe float* Data;
            public int Size;
        }
        #endregion
        /// <summary>
        /// The engine calls this while the native call is running; the marshaler converts the
        /// native string to a managed one.
        /// </summary>
        public delegate void DelegateNotify(string strMessage);

        /// <param name="argv">Command Line Arguments</param>
        public static int DoSlicing(string argv, DelegateNotify cb)
        {
            string strCmd = argv;

            List<string> lstArgs = new List<string>();
            string strArg = string.Empty;
            bool bFirst = false;

            // Splits on spaces outside double quotes, and the quotes themselves are dropped, so
            // `-i "my file.stl" -o` gives ["-i", "my file.stl", "-o"]. Consecutive spaces each
            // close a token, so "a  b" gives ["a", "", "b"].
            foreach (char c in strCmd)
            {
                if (!bFirst && c == ' ')
                {
                    lstArgs.Add(strArg);
                    strArg = string.Empty;
                }
                else if (!bFirst && c == '"')
                {
                    bFirst = true;
                }
                else if (bFirst && c == '"')
                {
                    bFirst = false;
                }
                else
                    strArg += c;
            }
            // Adds the last token even when it is empty, so an empty input string becomes a single
            // empty argument and a trailing space adds an empty argument.
            lstArgs.Add(strArg);

            string[] arrArgument = lstArgs.ToArray();
            if (WinApi.Is64Bit())
            {
                CubiEngine64(arrArgument.Length, arrArgument, cb);
            }
            else
            {
                CubiEngine32(arrArgument.Length, arrArgument, cb);
            }
            // Returns 0 whatever the engine returned; only messages sent through cb report
            // progress or errors.
            return 0;
        }

        public static int DoSliceAndOutlineData(ref SimpleModel simpleModel, float sliceZ, bool dirty, bool keepNoneClosed, bool extensiveStitching)
        {
            int ret = -1;
            if (Cubicreator.ThirdParty.Platform.WinApi.Is64Bit())
            {
                ret = SliceModel64(ref simpleModel, sliceZ, dirty, keepNoneClosed, extensiveStitching);
            }
            else
            {
                ret = SliceModel32(ref simpleModel, sliceZ, dirty, keepNoneClosed, extensiveStitching);
            }

            return ret;
        }
    }
}
