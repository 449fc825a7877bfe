// Plain stand-in for the DevExpress suite: the code names DevExpress.Xpf.Core.Native only in a using
// directive and calls nothing in it; this type only lets the namespace exist.
namespace DevExpress.Xpf.Core.Native
{
    internal static class NamespaceHolder
    {
    }
}
