/*
 * P/Invoke bindings to three exports of the 32-bit ecs.dll. The IntPtr returned by NewEventId is
 * unmanaged and is meant to be released through FreeEventId.
 */
using System;
using System.Runtime.InteropServices;

namespace ZENRIREN.DoMain.Model.Utility
{
    public class DySDK32
    {
        [DllImport(@"system/32/ecs.dll", EntryPoint = "ecs_init")]
        public static extern void Init(string appKey);

        [DllImport(@"system/32/ecs.dll", EntryPoint = "ecs_new_event_id")]
        public static extern IntPtr NewEventId(string method, string url, string accountId);

        [DllImport(@"system/32/ecs.dll", EntryPoint = "ecs_free_event_id")]
        public static extern void FreeEventId(IntPtr eventId);
    }
}
