// Plain stand-in for the DevExpress suite (DevExpress.XtraEditors.DXErrorProvider.ErrorType): only the kind the project uses.
namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType
    {
        Warning
    }
}
