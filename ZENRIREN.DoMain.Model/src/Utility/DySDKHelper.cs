/*
 * Single entry point over the two native bindings. On each call it picks one binding, runs Init
 * with the key constant, then creates an event id and frees it at once.
 */
using System;

namespace ZENRIREN.DoMain.Model.Utility
{
    public class DySDKHelper
    {
        private const string DOUYINURL = "http://manager.example:30002/";
        private const string APPKEY = "YOUR_APP_KEY";
        private const string APPSECRET = "YOUR_APP_SECRET";

        public static void CreateEventId(string method, string url, string userId)
        {
            // The library is chosen by process bitness.
            if (Environment.Is64BitProcess)
            {
                DySDK64.Init(APPKEY);
                // The pointer from NewEventId goes straight to FreeEventId and is never read, so
                // the call returns nothing to managed code.
                DySDK64.FreeEventId(DySDK64.NewEventId(method, url, userId));
            }
            else
            {
                DySDK32.Init(APPKEY);
                DySDK32.FreeEventId(DySDK32.NewEventId(method, url, userId));
            }
        }
    }
}
