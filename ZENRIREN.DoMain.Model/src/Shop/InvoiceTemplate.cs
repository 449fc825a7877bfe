/*
 * Express-slip template model that adds an update time and a printer name, both raising change
 * notifications, on top of Template. Equality compares only the template id. CloneInvoiceTemplate
 * builds a new object from the current values, and CopyValue pours another template's values into
 * this existing instance, keeping any bindings to it intact.
 */
using System;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// 快递单模板模型
    /// </summary>
    public class InvoiceTemplate : Template,IEquatable<InvoiceTemplate>,ICopyValue<InvoiceTemplate>
    {
        #region private property
        private DateTime _updateTime;
        private string _printer;
        #endregion

        #region  property
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime UpdateTime
        {
            get { return _updateTime; }
            set
            {
                _updateTime = value;
                OnPropertyChanged("UpdateTime");
            }
        }

        /// <summary>
        /// 打印机
        /// </summary>
        public string Printer
        {
            get { return _printer; }
            set
            {
                _printer = value;
                OnPropertyChanged("Printer");
            }
        }
        #endregion
        #region method
        /// <summary>
        /// Only TemplateId is compared. Two templates with the same id but a different name, size
        /// or printer count as equal.
        /// </summary>
        public bool Equals(InvoiceTemplate other)
        {
            return other.TemplateId.Equals(TemplateId);
        }

        /// <summary>
        /// Produces a separate instance with the same values, so edits to the copy leave the
        /// original untouched until CopyValue writes them back.
        /// </summary>
        public InvoiceTemplate CloneInvoiceTemplate()
        {
            return new InvoiceTemplate
            {
                TemplateId = TemplateId,
                TemplateName = TemplateName,
                IsDelete = IsDelete,
                Index = Index,
                IsNew = IsNew,
                IsEnable = IsEnable,
                Height = Height,
                Width = Width,
                CreateTime = CreateTime,
                UpdateTime = UpdateTime,
                Printer = Printer,
                MdType = MdType,
                Top = Top,
                Left = Left
            };
        }
        /// <summary>
        /// 复制另一个模板的值
        /// </summary>
        /// <param name="value"></param>
        public void CopyValue(InvoiceTemplate value)
        {
            // Values are assigned through property setters, so any that raise change
            // notifications, like UpdateTime and Printer, update bound views of this instance.
            TemplateName = value.TemplateName;
            Index = value.Index;
            Printer = value.Printer;
            IsNew = value.IsNew;
            IsEnable = value.IsEnable;
            IsDelete = value.IsDelete;          
            CreateTime = value.CreateTime;
            UpdateTime = value.UpdateTime;

            Width = value.Width;
            Height = value.Height;

            Left = value.Left;
            Top = value.Top;

            // TemplateId is overwritten too, so after the copy this instance compares equal to the
            // source under Equals.
            TemplateId = value.TemplateId;
            MdType = value.MdType;
        }
        #endregion


    }
}
