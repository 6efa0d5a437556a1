/*
 * Declares the COM interfaces, flag enums and marshalled structs of the Windows global assembly
 * cache API, together with a printer communication contract and the status, step, mode and
 * monitoring types it uses. The cache interfaces are IUnknown-based COM imports, so each method
 * maps to a vtable slot in declaration order. Most of them return the raw HRESULT as an int
 * instead of throwing. IHyPrinterComm takes a _Printer_Mode when starting a print or reading
 * G-code and reports a _Printer_Status, the same type stored in _Printer_MonitoringData.m_Status.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace Cubicreator.ThirdParty.Platform
{
    /// <summary>
    /// These are separate bits that can be combined, for example ASM_CACHE_GAC | ASM_CACHE_DOWNLOAD
    /// gives 0x6.
    /// </summary>
    [Flags]
    public enum ASM_CACHE_FLAGS
    {
        ASM_CACHE_ZAP = 0x1,
        ASM_CACHE_GAC = 0x2,
        ASM_CACHE_DOWNLOAD = 0x4,
    }

    [Flags]
    public enum ASM_CMP_FLAGS
    {
        NAME = 0x1,
        MAJOR_VERSION = 0x2,
        MINOR_VERSION = 0x4,
        BUILD_NUMBER = 0x8,
        REVISION_NUMBER = 0x10,
        PUBLIC_KEY_TOKEN = 0x20,
        CULTURE = 0x40,
        CUSTOM = 0x80,
        /// <summary>
        /// ALL combines the eight comparison bits from NAME to CUSTOM, giving 0xFF; DEFAULT (0x100)
        /// lies outside that mask, so ALL does not include it.
        /// </summary>
        ALL = (NAME | MAJOR_VERSION | MINOR_VERSION | BUILD_NUMBER | REVISION_NUMBER | PUBLIC_KEY_TOKEN | CULTURE | CUSTOM),
        DEFAULT = 0x100
    }

    [Flags]
    public enum ASM_DISPLAY_FLAGS
    {
        VERSION = 0x1,
        CULTURE = 0x2,
        PUBLIC_KEY_TOKEN = 0x4,
        PUBLIC_KEY = 0x8,
        CUSTOM = 0x10,
        PROCESSORARCHITECTURE = 0x20,
        LANGUAGEID = 0x40,
    }

    /// <summary>
    /// Members are numbered implicitly from 0 and used as property IDs for
    /// IAssemblyName.SetProperty and GetProperty, so their order must match the native list;
    /// ASM_NAME_MAX_PARAMS ends up as 20, the count of the members before it.
    /// </summary>
    public enum ASM_NAME
    {
        ASM_NAME_PUBLIC_KEY,
        ASM_NAME_PUBLIC_KEY_TOKEN,
        ASM_NAME_HASH_VALUE,
        ASM_NAME_NAME,
        ASM_NAME_MAJOR_VERSION,
        ASM_NAME_MINOR_VERSION,
        ASM_NAME_BUILD_NUMBER,
        ASM_NAME_REVISION_NUMBER,
        ASM_NAME_CULTURE,
        ASM_NAME_PROCESSOR_ID_ARRAY,
        ASM_NAME_OSINFO_ARRAY,
        ASM_NAME_HASH_ALGID,
        ASM_NAME_ALIAS,
        ASM_NAME_CODEBASE_URL,
        ASM_NAME_CODEBASE_LASTMOD,
        ASM_NAME_NULL_PUBLIC_KEY,
        ASM_NAME_NULL_PUBLIC_KEY_TOKEN,
        ASM_NAME_CUSTOM,
        ASM_NAME_NULL_CUSTOM,
        ASM_NAME_MVID,
        ASM_NAME_MAX_PARAMS
    }

    /// <summary>
    /// The struct is marshalled field by field in sequential order with Unicode strings, so the
    /// order and widths must stay as declared to match the native structure passed to
    /// QueryAssemblyInfo: two uint, a ulong, a UTF-16 string pointer and a uint.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct ASSEMBLY_INFO
    {
        public uint cbAssemblyInfo;
        public uint dwAssemblyFlags;
        public ulong uliAssemblySizeInKB;

        [MarshalAs(UnmanagedType.LPWStr)] public string pszCurrentAssemblyPathBuf;
        public uint cchBuf;
    }

    public enum CREATE_ASM_NAME_OBJ_FLAGS
    {
        CANOF_PARSE_DISPLAY_NAME = 0x1,
        CANOF_SET_DEFAULT_VALUES = 0x2,
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct FUSION_INSTALL_REFERENCE
    {
        public uint cbSize;
        public uint dwFlags;
        public Guid guidScheme;

        [MarshalAs(UnmanagedType.LPWStr)] public string szIdentifier;
        [MarshalAs(UnmanagedType.LPWStr)] public string szNonCannonicalData;
    }

    /// <summary>
    /// Starts at 0 with COM_STATUS_DISCONNECTED, so a default or zero-initialized value reads as
    /// disconnected.
    /// </summary>
    public enum HyComStatusType
    {
        COM_STATUS_DISCONNECTED = 0,
        COM_STATUS_CONNECTED,
        COM_STATUS_RECEIVE,
        COM_STATUS_SEND,
        COM_STATUS_ERROR,
    }

    public enum IASSEMBLYCACHE_INSTALL_FLAG
    {
        IASSEMBLYCACHE_INSTALL_FLAG_REFRESH = 1,
        IASSEMBLYCACHE_INSTALL_FLAG_FORCE_REFRESH = 2,
    }

    /// <summary>
    /// Dispositions run from 1 to 6 with no member for 0, so a default value of this enum has no
    /// name.
    /// </summary>
    public enum IASSEMBLYCACHE_UNINSTALL_DISPOSITION
    {
        IASSEMBLYCACHE_UNINSTALL_DISPOSITION_UNINSTALLED = 1,
        IASSEMBLYCACHE_UNINSTALL_DISPOSITION_STILL_IN_USE = 2,
        IASSEMBLYCACHE_UNINSTALL_DISPOSITION_ALREADY_UNINSTALLED = 3,
        IASSEMBLYCACHE_UNINSTALL_DISPOSITION_DELETE_PENDING = 4,
        IASSEMBLYCACHE_UNINSTALL_DISPOSITION_HAS_INSTALL_REFERENCES = 5,
        IASSEMBLYCACHE_UNINSTALL_DISPOSITION_REFERENCE_NOT_FOUND = 6,
    }

    /// <summary>
    /// Because the interface is IUnknown-based, the runtime calls its methods by vtable position in
    /// declaration order; adding, removing or reordering members would make calls land on the wrong
    /// native function.
    /// </summary>
    [ComImport, Guid("e707dcde-d1cd-11d2-bab9-00c04f8eceae"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAssemblyCache
    {
        // Use PreserveSig because it can return E_ABORTED
        [PreserveSig()]
        int UninstallAssembly([In] uint dwFlags, [In, MarshalAs(UnmanagedType.LPWStr)] string pszAssemblyName, [In, MarshalAs(UnmanagedType.LPArray)] FUSION_INSTALL_REFERENCE[] pRefData, out uint pulDisposition);

        /// <summary>
        /// As with the other PreserveSig methods here, the HRESULT comes back as the int return
        /// value rather than as an exception, so callers must check it themselves. The
        /// ASSEMBLY_INFO is passed by ref so the native side can fill it in.
        /// </summary>
        [PreserveSig()]
        int QueryAssemblyInfo([In] uint dwFlags, [In, MarshalAs(UnmanagedType.LPWStr)] string pszAssemblyName, ref ASSEMBLY_INFO pAsmInfo);

        // Marshalling a Null string in an [in] cannot be represented
        // by a .NET String and marshalling a null string in an [out] cannot be
        // represented by a StringBuilder so use IntPtr when the string should be null.
        // string is used when the string should not be null.
        // Use PreserveSig because the return type is an HRESULT
        [PreserveSig()]
        int CreateAssemblyCacheItem([In] uint dwFlags, [In] IntPtr pvReserved, out IAssemblyCacheItem ppAsmItem, [In, MarshalAs(UnmanagedType.LPWStr)] string pszAssemblyName);

        [PreserveSig()]
        int CreateAssemblyScavenger([MarshalAs(UnmanagedType.IUnknown)] out object ppAsmScavenger);

        [PreserveSig()]
        int InstallAssembly([In] uint dwFlags, [In, MarshalAs(UnmanagedType.LPWStr)] string pszManifestFilePath, [In, MarshalAs(UnmanagedType.LPArray)] FUSION_INSTALL_REFERENCE[] pRefData);
    }

    /// <summary>
    /// These methods have no PreserveSig, so the runtime turns a failing HRESULT into an exception
    /// instead of returning it.
    /// </summary>
    [ComImport, Guid("9E3AAEB4-D1CD-11D2-BAB9-00C04F8ECEAE"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAssemblyCacheItem
    {
        void CreateStream(uint dwFlags, [MarshalAs(UnmanagedType.LPWStr)] string pszStreamName, uint dwFormat, uint dwFormatFlags, out System.Runtime.InteropServices.UCOMIStream ppIStream, ref long puliMaxSize);

        void Commit([In] uint dwFlags, out long pulDisposition);

        void AbortItem();
    }

    // the IAssemblyEnum interface. Use to enumerate the assemblies
    [ComImport, Guid("21b8916c-f28e-11d2-a473-00c04f8ef448"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAssemblyEnum
    {
        // Use PreserveSig because the return type is an HRESULT
        [PreserveSig()]
        int GetNextAssembly(IntPtr pvReserved, out IAssemblyName ppName, uint dwFlags);

        [PreserveSig()]
        int Reset();

        [PreserveSig()]
        int Clone(out IAssemblyEnum ppEnum);
    }

    // the IAssemblyName interface. Use to get the assembly information
    [ComImport, Guid("CD193BC0-B4BC-11d2-9833-00C04FC31D2E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAssemblyName
    {
        [PreserveSig()]
        int SetProperty(ASM_NAME PropertyId, IntPtr pvProperty, uint cbProperty);

        [PreserveSig()]
        int GetProperty(ASM_NAME PropertyId, IntPtr pvProperty, ref uint pcbProperty);

        [PreserveSig()]
        int Finalize();

        /// <summary>
        /// The StringBuilder is marshalled as an output buffer that the caller allocates, and
        /// pccDisplayName is passed by reference, so it carries a size in and can be changed on
        /// return.
        /// </summary>
        [PreserveSig()]
        int GetDisplayName([MarshalAs(UnmanagedType.LPWStr), Out()] StringBuilder szDisplayName, ref uint pccDisplayName, ASM_DISPLAY_FLAGS dwDisplayFlags);

        // Use PreserveSig because it can return E_ABORT
        [PreserveSig()]
        int BindToObject(ref Guid refIID, [MarshalAs(UnmanagedType.IUnknown)] object pUnkSink, [MarshalAs(UnmanagedType.IUnknown)] object pUnkContext, [MarshalAs(UnmanagedType.LPWStr)] string szCodeBase, Int64 llFlags, IntPtr pvReserved, uint cbReserved, out IntPtr ppv);

        [PreserveSig()]
        int GetName(ref uint lpcwBuffer, [MarshalAs(UnmanagedType.LPWStr), Out()] StringBuilder pwzName);

        [PreserveSig()]
        int GetVersion(out uint pdwVersionHi, out uint pdwVersionLow);

        // Use PreserveSig because the return type is BOOL. We're following the docs in using an HRESULT as the PInvoke return type here
        [PreserveSig()]
        int IsEqual(IAssemblyName pName, ASM_CMP_FLAGS dwCmpFlags);

        [PreserveSig()]
        int Clone(out IAssemblyName pName);
    }

    /// <summary>
    /// PrintStart and ReadGCode both take the G-code text, the model name and a _Printer_Mode, and
    /// GetPrintingStatus reports the printer's state as a _Printer_Status.
    /// </summary>
    public interface IHyPrinterComm
    {
        bool Connect(string _ip, uint _port);
        bool Connect(string _port);

        bool PrintStart(string _sGcode, string _modelName, _Printer_Mode _mode);
        void PrintPause(bool bFilamentLost);
        void PrintResume(bool _FilamentLost);
        /// <summary>
        /// The default value of StopFromUI is compiled into each call site, so callers that omit it
        /// keep passing false even if the default here is changed.
        /// </summary>
        void PrintStop(bool _UserStop, bool StopFromUI = false);
        void PrintEnd();
        void SendDataManual(string _sSend, bool bDirect);

        void ProcessFWUpdate(string _fwSourceFile);

        List<string> ReadGCode(string _sGcode, string _modelName, _Printer_Mode _mode);

        _Printer_Status GetPrintingStatus();
    }

    [ComImport, Guid("56b1a988-7c0c-4aa2-8639-c3eb5a90226f"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IInstallReferenceEnum
    {
        [PreserveSig()]
        int GetNextInstallReferenceItem(out IInstallReferenceItem ppRefItem, uint dwFlags, IntPtr pvReserved);
    }
    [ComImport, Guid("582dac66-e678-449f-aba6-6faaec8a9394"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IInstallReferenceItem
    {
        [PreserveSig()]
        int GetReference([MarshalAs(UnmanagedType.LPArray)] out FUSION_INSTALL_REFERENCE[] ppRefData, uint dwFlags, IntPtr pvReserved);
    }

    public enum QUERYASMINFO_FLAG
    {
        QUERYASMINFO_FLAG_VALIDATE = 0x1,
        QUERYASMINFO_FLAG_GETSIZE = 0x2
    }

    /// <summary>
    /// Implicit values run from WAIT at 0 to SD_PRINT_REPORT_ACK at 9; the two SD upload steps are
    /// 5 and 6 and the SD print steps are 7 to 9.
    /// </summary>
    public enum _Comm_Step
    {
        WAIT,
        REQ,
        REQ_WAIT,
        ERROR,
        WORKEND,

        SD_UPLOAD_REQ,
        SD_UPLOAD_ACK,

        SD_PRINT_START,
        SD_PRINT_REPORT_REQ,
        SD_PRINT_REPORT_ACK,
    }

    /// <summary>
    /// Because this is a struct, it is copied on assignment and on return, so updating a copy
    /// leaves the original unchanged; a default instance has a null message, zero steps and m_Error
    /// false.
    /// </summary>
    public struct _FWUpdate_Status
    {
        public string m_Message;
        public int m_CurrentStep;
        public int m_TotalStep;

        public bool m_Error;
    }

    /// <summary>
    /// NORMAL is 0, so a default _Printer_Mode is NORMAL.
    /// </summary>
    public enum _Printer_Mode
    {
        NORMAL = 0,
        RESTORE,
        SEND_GCODEFILE,
    }

    /// <summary>
    /// This is also a struct, so it is copied as a whole; a default instance has zero counts, null
    /// temperature strings and an m_Status of NOT_CONNECTED, because that member is 0.
    /// </summary>
    public struct _Printer_MonitoringData
    {
        public int m_GCodeTotalCnt;
        public int m_GCodeCurIndex;
        public float m_ZAxisValue;

        public string m_TempExt; // Extruder Temperatura
        public string m_TempBed; // 3D Printer Bed Temperature
        public double m_Filament1Cost;
        public double m_Filament2Cost;

        public DateTime m_StartedTime;
        public TimeSpan m_EstimatedTime;

        public _Printer_Status m_Status;
    }

    /// <summary>
    /// After NOT_CONNECTED at 0 the values run up to SD_PRINTING at 8; the two SD states are 7 and
    /// 8.
    /// </summary>
    public enum _Printer_Status
    {
        NOT_CONNECTED = 0,
        IDLE,
        PAUSED,
        HEATING,
        AUTO_TILTING,
        PRINTING,
        FILAMENT_LOSTING,

        SD_UPLOADING,
        SD_PRINTING,
    }
}
