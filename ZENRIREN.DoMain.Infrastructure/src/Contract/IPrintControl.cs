/*
 * Defines the print item contract: read-only descriptive properties, a settable IsSimple flag,
 * cloning inherited from ICloneable, and GetElement for the canvas element.
 */
using System;
using System.Windows;

namespace ZENRIREN.DoMain.Contract
{
    /// <summary>
    /// 打印项（MEF 导出的契约）：在模板设计器里列出并放到画布上的一个打印元素。
    /// </summary>
    public interface IPrintControl : ICloneable
    {
        /// <summary>名称</summary>
        string Name { get; }

        /// <summary>说明</summary>
        string Desc { get; }

        /// <summary>图标文件路径</summary>
        string Icon { get; }

        /// <summary>是否仅限发货面单使用</summary>
        bool IsShipShow { get; }

        /// <summary>
        /// The element's kind, one of the ControlType values.
        /// </summary>
        ControlType ControlType { get; }

        /// <summary>
        /// The template kind the item belongs to; see TemplateType.
        /// </summary>
        TemplateType TemplateType { get; }

        /// <summary>打印时绑定的数据字段</summary>
        string PropertyValue { get; }

        bool IsSimple { get; set; }

        /// <summary>
        /// 创建放到画布上的元素。
        /// </summary>
        FrameworkElement GetElement();
    }
}
