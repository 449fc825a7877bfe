using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.Prism
{
    /// <summary>
    /// The form fields of a Prism call, set through the indexer (pars["method"] = ...).
    /// </summary>
    public class PrismParams : Dictionary<string, string>
    {
    }
}
