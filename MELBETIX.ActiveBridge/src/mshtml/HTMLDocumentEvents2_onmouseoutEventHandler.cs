using System.Runtime.InteropServices;

namespace mshtml
{
	/// <summary>
	/// Handler for the onmouseout event.
	/// </summary>
	[TypeIdentifier("3050f1c5-98b5-11cf-bb82-00aa00bdce0b", "mshtml.HTMLDocumentEvents2_onmouseoutEventHandler")]
	public delegate void HTMLDocumentEvents2_onmouseoutEventHandler([MarshalAs(UnmanagedType.Interface), In] IHTMLEventObj pEvtObj);
}
