// Stand-in for the fax server library's receive format enumeration (WelsaRix.Common), which is not
// available on these machines: only the members the fax agent's contract names.
namespace WelsaRix.Common
{
    public enum FaxReceiveFormats
    {
        Tiff,
        Pdf
    }
}
