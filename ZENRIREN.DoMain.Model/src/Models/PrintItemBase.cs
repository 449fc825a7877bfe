/*
 * Defines the print item hierarchy. PrintItemBase gives each item a name, a Position and a
 * property value, and implements Clone as a deep copy by a BinaryFormatter round trip. Text and
 * grid items derive through TextPrintItemBase; QR code, image and barcode items derive directly,
 * and barcodes add a value type, a symbology and a draw-text flag. Every class here is
 * [Serializable], which the round trip needs for the item and for everything it references.
 */
using ZENRIREN.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
namespace ZENRIREN.DoMain.Model.Models
{
    [Serializable]
    public abstract class PrintItemBase:ICloneable
    {
        public string Name { get; set; }
        public Position Position { get; set; }
        public string PropertyValue { get; set; }

        /// <summary>
        /// 深拷贝
        /// </summary>
        public object Clone()
        {
            // Serializes this item into memory, then deserializes from a copy of those bytes, so
            // the copy shares no reference-type members with the source; the result keeps the
            // runtime type and is returned as object for callers to cast.
            object result;
            var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

            using (var stream = new System.IO.MemoryStream())
            {
                // Throws SerializationException if any type in the object graph, such as Position
                // or a HeaderItem, lacks [Serializable].
                formatter.Serialize(stream, this);
                stream.Position = 0;

                using (var stream2 = new System.IO.MemoryStream(stream.ToArray()))
                {
                    var formatter2 = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    result = formatter2.Deserialize(stream2);
                }
            }
            return result;
        }
    }

    [Serializable]
    public class TextPrintItem : TextPrintItemBase
    {

    }

    /// <summary>
    /// Clone deep-copies HeaderItems together with the grid.
    /// </summary>
    [Serializable]
    public class GridPrintItem : TextPrintItemBase
    {
        /// <summary>
        /// 表格种类
        /// </summary>
        public TableType TableType { get; set; }

        /// <summary>
        /// 表头项集合
        /// </summary>
        public List<HeaderItem> HeaderItems { get; set; }
    }

    [Serializable]
    public class QrCodePrintItem : PrintItemBase
    {

    }

    [Serializable]
    public class ImagePrintItem : PrintItemBase
    {

    }

    /// <summary>
    /// Barcodes add a value type, a symbology and a flag for drawing the value as text.
    /// </summary>
    [Serializable]
    public class BarCodePrintItem : PrintItemBase
    {
        /// <summary>
        /// 条形码值类型
        /// </summary>
        public BarValueType BarValueType { get; set; }

        /// <summary>
        /// 条码类型
        /// </summary>
        public BarCodeType BarCodeType { get; set; }

        /// <summary>
        /// 是否选中显示文本
        /// </summary>
        public bool IsDrawText { get; set; }
    }
}
