using System;

namespace ZENRIREN.DoMain.Model.Models
{
    /// <summary>
    /// Base of the print items that print text (TextPrintItem, GridPrintItem, HeaderItem).
    /// </summary>
    [Serializable]
    public abstract class TextPrintItemBase : PrintItemBase
    {
    }

    /// <summary>
    /// Position of a print item on the template. Serializable, so PrintItemBase.Clone can copy it.
    /// </summary>
    [Serializable]
    public class Position
    {
    }
}
