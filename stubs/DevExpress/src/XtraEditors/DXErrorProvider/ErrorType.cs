// Plain stand-in for the DevExpress suite (DevExpress.XtraEditors.DXErrorProvider.ErrorType): None (no
// error set yet) and the kind the project uses.
namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType
    {
        None,
        Warning
    }
}
