// Plain stand-in for the DevExpress suite: the code names DevExpress.Data.Filtering only in a using
// directive and calls nothing in it; this type only lets the namespace exist.
namespace DevExpress.Data.Filtering
{
    internal static class NamespaceHolder
    {
    }
}
