/*
 * Groups a template's print items into one list per item kind; the class is serializable so the
 * whole setting can be binary-serialized along with its items.
 */
using System;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.Models
{
    [Serializable]
    public class TemplateSetting
    {
        public List<TextPrintItem> TextPrintItems { get; set; }

        public List<GridPrintItem> GridPrintItems { get; set; }

        public List<QrCodePrintItem> QrCodePrintItems { get; set; }

        public List<BarCodePrintItem> BarCodePrintItems { get; set; }

        public List<ImagePrintItem> ImagePrintItems { get; set; }
    }
}
