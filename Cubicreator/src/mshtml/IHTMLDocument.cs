using System.Runtime.InteropServices;

namespace mshtml
{
	/// <summary>
	/// Local COM type definition of the browser document's base interface, the one IHTMLDocument2
	/// extends; like it, the Guid and DispId must match the browser's.
	/// </summary>
	[ComImport]
	[Guid("626FC520-A41E-11CF-A731-00A0C9082637")]
	[TypeIdentifier]
	public interface IHTMLDocument
	{
		object Script
		{
			[DispId(1001)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}
	}
}
