/*
 * Opens the Android VideoActivity for a video device, copying the fields of an ESVideoInfo into
 * intent extras. The two entry points differ in the Type extra, 0 for the monitor view and 1 for
 * the intercom view, and only the monitor call adds ActivityFlags.NewTask.
 */
using Android.App;
using Android.Content;
using GateWay.Droid;
using Shared.Phone.UserCenter;
using System;
using Java.Interop;
using Android.Views;
using Android.Graphics.Drawables;

namespace Shared.Phone.VideoPhone
{
    public static class ESVideo
    {
        public static void InitESVideoSDK()
        {
        }

        public static void ShowESVideoMonitor(ESVideoInfo mESVideoInfo)
        {
            // Application.Activity is both the context for the intent and the activity that starts
            // VideoActivity.
            var intent = new Intent(Application.Activity, typeof(VideoActivity));
            intent.PutExtra("DeviceName", mESVideoInfo.DeviceName);
            intent.PutExtra("ESRoomID", mESVideoInfo.ESRoomID);
            intent.PutExtra("ESVideoUUID", mESVideoInfo.ESVideoUUID);
            intent.PutExtra("IsCollect", mESVideoInfo.IsCollect);
            intent.PutExtra("RoomName", mESVideoInfo.RoomName);
            intent.AddFlags(ActivityFlags.NewTask);
            intent.PutExtra("Type", 0);
            Application.Activity.StartActivity(intent);
        }
        public static void ShowESvideoVideoIntercom(ESVideoInfo mESVideoInfo)
        {
            var intent = new Intent(Application.Activity, typeof(VideoActivity));
            intent.PutExtra("DeviceName", mESVideoInfo.DeviceName);
            intent.PutExtra("ESRoomID", mESVideoInfo.ESRoomID);
            intent.PutExtra("ESVideoUUID", mESVideoInfo.ESVideoUUID);
            intent.PutExtra("IsCollect", mESVideoInfo.IsCollect);
            intent.PutExtra("RoomName", mESVideoInfo.RoomName);
            intent.PutExtra("Type", 1);
            Application.Activity.StartActivity(intent);
        }
    }

    /// <summary>
    /// Plain data holder whose fields become the intent extras. Its strings default to empty and
    /// IsCollect to false, so unset fields are sent with those values.
    /// </summary>
    public class ESVideoInfo
    {
        public string ESVideoUUID = string.Empty;
        public int ESRoomID;
        public bool IsCollect = false;
        public string DeviceName = string.Empty;
        public string RoomName = string.Empty;
    }

   
}
