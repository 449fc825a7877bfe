// Plain stand-in for the DevExpress suite (DevExpress.XtraEditors.DXErrorProvider.IDXDataErrorInfo): only what the project calls.
namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>
    /// Lets a row object fill in the error shown on the whole row and on one of its properties.
    /// </summary>
    public interface IDXDataErrorInfo
    {
        void GetPropertyError(string propertyName, ErrorInfo info);

        void GetError(ErrorInfo info);
    }
}
