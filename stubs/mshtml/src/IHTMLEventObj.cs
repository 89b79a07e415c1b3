// Stand-in for MSHTML's IHTMLEventObj (COM type library, not served): the interface identity only,
// as the parameter type of the HTML document event delegates.
using System.Runtime.InteropServices;

namespace mshtml
{
    [ComImport, Guid("3050F32D-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLEventObj
    {
    }
}
