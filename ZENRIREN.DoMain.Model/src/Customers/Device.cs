/*
 * Plain holder for a sign-in IP string, a SignInType value and a version string.
 */
using ZENRIREN.DoMain.Model.Enum;

namespace ZENRIREN.DoMain.Model.Customers
{
   public class Device
    {
       public string SignInIP { get; set; }

       public SignInType SignInDevice { get; set; }

       public string Version { get; set; }
    }
}
