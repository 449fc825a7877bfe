/*
 * Peer record holding a friend's type, creation date, public and private address and port strings,
 * MAC, sign-in device and online status. Identity depends on PP alone.
 */
using System;
using ZENRIREN.DoMain.Model.Enum;

namespace ZENRIREN.DoMain.Model.User
{
    public class Friend : IEquatable<Friend>
    {
        public FriendType FriendType { get; set; }
        public long PP { get; set; }
        public DateTime CreateDate { get; set; }
        public string PublicIP { get; set; }
        public string PublicPort { get; set; }
        public string PrivateIP { get; set; }
        public string PrivatePort { get; set; }
        public string Mac { get; set; }
        public SignInType SignInDevice { get; set; }
        public OnlineStatus OnlineStatus { get; set; }

        /// <summary>
        /// Only PP is compared. Two instances with equal PP but different addresses or status count
        /// as equal, and GetHashCode matches this by hashing only PP.
        /// </summary>
        public bool Equals(Friend other)
        {
            return other != null && other.PP.Equals(this.PP);
        }

        public override int GetHashCode()
        {
            return PP.GetHashCode();
        }
    }
}
