/*
 * Declares minimal COM interop views of the HTML document and style-sheet interfaces, marked with
 * TypeIdentifier so they stand in for the COM types with the same GUIDs, and expose only
 * style-sheet creation and its CSS text.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace mshtml
{
	[ComImport]
	[Guid("332C4425-26CB-11D0-B483-00C04FD90119")]
	[TypeIdentifier]
	public interface IHTMLDocument2 : IHTMLDocument
	{
        /// <summary>
        /// Both parameters are optional, so createStyleSheet() can be called with no arguments.
        /// </summary>
        [DispId(1071)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IHTMLStyleSheet createStyleSheet([In, MarshalAs(UnmanagedType.BStr)] string bstrHref = "", [In] int lIndex = -1);
	}

	[ComImport]
	[Guid("3050F2E3-98B5-11CF-BB82-00AA00BDCE0B")]
	[TypeIdentifier]
	public interface IHTMLStyleSheet
	{
		/// <summary>
		/// The getter and setter share one dispatch id, as a COM property's get and put do, and
		/// both pass the text as a BSTR.
		/// </summary>
		string cssText
		{
            [DispId(1014)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1014)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
		}
	}
}
