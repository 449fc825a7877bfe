/*
 * Abstract presenter over Customer declaring the login commands; AccountChangeCommand receives the
 * chosen Account and KeyUpCommand a string, while the rest take no argument.
 */
using ZENRIREN.DoMain.Model.Customers;

namespace ZENRIREN.DoMain.Presentation.Customers
{
    public abstract class LoginPresenter : Presenter<Customer>
    {
        public PPCommand LoginCommand { get; set; }
        public PPCommand CancelCommand { get; set; }

        public PPCommand RegisterCommand { get; set; }

        public PPCommand SubmitCommand { get; set; }

        public PPCommand<Account> AccountChangeCommand { get; set; }

        public PPCommand<string> KeyUpCommand { get; set; }

        public PPCommand ReturnCommand { get; set; }
    }
}
