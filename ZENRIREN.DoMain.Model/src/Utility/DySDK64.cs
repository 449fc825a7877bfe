/*
 * Bindings to the same three ecs.dll exports as the 32-bit class, loaded from the 64-bit folder.
 * NewEventId's IntPtr is released through FreeEventId.
 */
using System;
using System.Runtime.InteropServices;

namespace ZENRIREN.DoMain.Model.Utility
{
    public class DySDK64
    {
        [DllImport(@"system/64/ecs.dll", EntryPoint = "ecs_init")]
        public static extern void Init(string appKey);

        [DllImport(@"system/64/ecs.dll", EntryPoint = "ecs_new_event_id")]
        public static extern IntPtr NewEventId(string method, string url, string accountId);

        [DllImport(@"system/64/ecs.dll", EntryPoint = "ecs_free_event_id")]
        public static extern void FreeEventId(IntPtr eventId);
    }
}
