/*
 * Keeps a key, a secret and a login URL together as one plain value object.
 */
namespace ZENRIREN.DoMain.Model.Models
{
    public class LoginInfo
    {
        public string Key { get; set; }

        public string Secret { get; set; }

        public string LoginUrl { get; set; }

    }
}
