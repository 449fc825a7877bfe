/*
 * An empty subclass of BaseOperatorModel; all of its members come from that base.
 */
using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Presentation.Model
{
    public class SearchModel : BaseOperatorModel
    {
    }
}
