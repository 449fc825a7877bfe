// Plain stand-in for the DevExpress suite (DevExpress.XtraEditors.DXErrorProvider.ErrorInfo): only what the project calls.
namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>
    /// The error text and kind that an IDXDataErrorInfo fills in.
    /// </summary>
    public class ErrorInfo
    {
        public string ErrorText { get; set; }

        public ErrorType ErrorType { get; set; }
    }
}
