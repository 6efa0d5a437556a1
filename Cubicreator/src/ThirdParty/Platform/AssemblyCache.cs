/*
 * Lets callers parse assembly display names and enumerate the global assembly cache through the
 * same fusion interfaces on any runtime. Each public factory first calls the native fusion.dll
 * export. If the library or entry point cannot be found, it returns a managed fallback that walks
 * the runtime's gac folder instead. The fallbacks implement only what enumeration needs:
 * GacFolderEnum yields GacFolderName objects one at a time. A GacFolderName answers
 * GetDisplayName, and every other member returns E_NOTIMPL.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace Cubicreator.ThirdParty.Platform
{
    /// <summary>
    /// Global assembly cache access through fusion.dll. Where fusion.dll is absent (Mono), the
    /// names come from Mono's GAC folder (gac/NAME/VERSION_CULTURE_TOKEN) instead.
    /// </summary>
    public static class AssemblyCache
    {
        /// <summary>
        /// COM result codes: S_FALSE ends an enumeration, and E_NOTIMPL marks members the folder
        /// fallback does not provide.
        /// </summary>
        private const int S_FALSE = 1;
        private const int E_NOTIMPL = unchecked((int)0x80004001);

        [DllImport("fusion.dll")]
        private static extern int CreateAssemblyNameObject(out IAssemblyName ppAssemblyNameObj, [MarshalAs(UnmanagedType.LPWStr)] string szAssemblyName, CREATE_ASM_NAME_OBJ_FLAGS flags, IntPtr pvReserved);

        [DllImport("fusion.dll")]
        private static extern int CreateAssemblyEnum(out IAssemblyEnum ppEnum, IntPtr pUnkReserved, IAssemblyName pName, ASM_CACHE_FLAGS dwFlags, IntPtr pvReserved);

        /// <summary>
        /// Returns null when the native parser reports any nonzero HRESULT. Only a missing library
        /// or export switches to GacFolderName; any other exception propagates to the caller.
        /// </summary>
        public static IAssemblyName CreateAssemblyName(string name)
        {
            try
            {
                IAssemblyName fusionName;
                return (CreateAssemblyNameObject(out fusionName, name, CREATE_ASM_NAME_OBJ_FLAGS.CANOF_PARSE_DISPLAY_NAME, IntPtr.Zero) == 0) ? fusionName : null;
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
            {
                return new GacFolderName(name);
            }
        }

        /// <summary>
        /// Enumerates only the GAC, with no name filter. A nonzero HRESULT gives null, and a
        /// missing library or export gives a GacFolderEnum.
        /// </summary>
        public static IAssemblyEnum CreateGACEnum()
        {
            try
            {
                IAssemblyEnum assemblyEnum;
                return (CreateAssemblyEnum(out assemblyEnum, IntPtr.Zero, null, ASM_CACHE_FLAGS.ASM_CACHE_GAC, IntPtr.Zero) == 0) ? assemblyEnum : null;
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
            {
                return new GacFolderEnum();
            }
        }

        private class GacFolderEnum : IAssemblyEnum
        {
            /// <summary>
            /// The display names are gathered once, in the constructor. m_Index is the position of
            /// the next name GetNextAssembly hands out.
            /// </summary>
            private List<string> m_Names = new List<string>();
            private int m_Index = 0;

            public GacFolderEnum()
            {
                // e.g. /usr/lib/mono/4.5/mscorlib.dll -> /usr/lib/mono/gac
                string strGac = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(typeof(object).Assembly.Location)), "gac");
                if (Directory.Exists(strGac) == false)
                    return;

                foreach (string strNameDir in Directory.GetDirectories(strGac))
                {
                    foreach (string strVersionDir in Directory.GetDirectories(strNameDir))
                    {
                        m_Names.Add(Path.GetFileName(strNameDir) + ", Version=" + Path.GetFileName(strVersionDir).Split('_')[0]);
                    }
                }
            }

            /// <summary>
            /// Returns 0 with the next name, or S_FALSE with null once the list is exhausted or was
            /// empty. pvReserved and dwFlags are ignored.
            /// </summary>
            public int GetNextAssembly(IntPtr pvReserved, out IAssemblyName ppName, uint dwFlags)
            {
                ppName = (m_Index < m_Names.Count) ? new GacFolderName(m_Names[m_Index++]) : null;
                return (ppName != null) ? 0 : S_FALSE;
            }

            public int Reset()
            {
                m_Index = 0;
                return 0;
            }

            /// <summary>
            /// The clone rescans the folder and starts at the first name, not at this enumerator's
            /// current position.
            /// </summary>
            public int Clone(out IAssemblyEnum ppEnum)
            {
                ppEnum = new GacFolderEnum();
                return 0;
            }
        }

        // Only the display name is read from these names.
        private class GacFolderName : IAssemblyName
        {
            private string m_DisplayName;

            public GacFolderName(string strDisplayName)
            {
                // AssemblyName parses the text and renders it again, so the stored name is in the
                // runtime's canonical form. A malformed name throws here.
                m_DisplayName = new AssemblyName(strDisplayName).FullName;
            }

            /// <summary>
            /// Ignores the flags and the incoming buffer size, and always writes the whole name.
            /// The returned count is the name length plus one for a terminator, as the native API
            /// counts it.
            /// </summary>
            public int GetDisplayName(StringBuilder szDisplayName, ref uint pccDisplayName, ASM_DISPLAY_FLAGS dwDisplayFlags)
            {
                szDisplayName.Length = 0;
                szDisplayName.Append(m_DisplayName);
                pccDisplayName = (uint)m_DisplayName.Length + 1;
                return 0;
            }

            public int SetProperty(ASM_NAME PropertyId, IntPtr pvProperty, uint cbProperty) { return E_NOTIMPL; }
            public int GetProperty(ASM_NAME PropertyId, IntPtr pvProperty, ref uint pcbProperty) { return E_NOTIMPL; }
            int IAssemblyName.Finalize() { return E_NOTIMPL; }
            public int BindToObject(ref Guid refIID, object pUnkSink, object pUnkContext, string szCodeBase, long llFlags, IntPtr pvReserved, uint cbReserved, out IntPtr ppv) { ppv = IntPtr.Zero; return E_NOTIMPL; }
            public int GetName(ref uint lpcwBuffer, StringBuilder pwzName) { return E_NOTIMPL; }
            public int GetVersion(out uint pdwVersionHi, out uint pdwVersionLow) { pdwVersionHi = pdwVersionLow = 0; return E_NOTIMPL; }
            public int IsEqual(IAssemblyName pName, ASM_CMP_FLAGS dwCmpFlags) { return E_NOTIMPL; }
            public int Clone(out IAssemblyName pName) { pName = null; return E_NOTIMPL; }
        }
    }
}
