/*
 * Holds an authorized user's nick and id, a session key, and ExpiresIn as a number.
 */
using System;

namespace ZENRIREN.DoMain.Model.Models
{
   public class OAuthModel
    {
        public string UserNick { get; set; }

        public Int64 UserId { get; set; }

        public Int64 ExpiresIn { get; set; }

        public string SessionKey { get; set; }
    }
}
