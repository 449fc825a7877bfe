// Plain stand-in for the DevExpress suite (DevExpress.Xpf.Docking.BaseLayoutItemCollection): the code
// only names the type, so it has no members.
namespace DevExpress.Xpf.Docking
{
    public class BaseLayoutItemCollection
    {
    }
}
