/*
 * Abstract presenter over Account exposing settable search commands: text changes as strings,
 * closing, focusing, and choosing a SearchContent result.
 */
using ZENRIREN.DoMain.Model.Customers;

namespace ZENRIREN.DoMain.Presentation.Customers
{
    public abstract class AccountPresenter: Presenter<Account>
    {
        public PPCommand<string> TextChangeCommand { get; set; }

        public PPCommand CloseSearchCommand { get; set; }

        public PPCommand SearchFocusCommand { get; set; }

        public PPCommand<SearchContent> SearchSelectItemCommand { get; set; }
    }
}
