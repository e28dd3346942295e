/*
 * Answers connectivity queries from Android's ConnectivityManager and opens a URI by passing a
 * view intent to the activity of QuaralinDialogViewController.Current.
 */
using System;
using Android.App;
using Android.Net;
using Android.Content;
using MvvmCross.Platform;
using ZenleLin.Core.Android.AppServices;
using ZenleLin.Core.Android.Views;

namespace ZenleLin.Core.Android.DeviceServices
{
    public class Networking : ZenleLin.Core.DeviceServices.INetworking
    {
        public Networking ()
        {
        }
        

        public Boolean IsConnected
        {
            get
            {
                ConnectivityManager cm = (ConnectivityManager)Application.Context.GetSystemService(Context.ConnectivityService);
                // A missing manager or no active network counts as offline, so the getter returns
                // false rather than dereferencing null.
                if (cm == null || cm.ActiveNetworkInfo == null) return false;
                return cm.ActiveNetworkInfo.IsConnected;
            }
        }

        public bool OpenURL(string strUri)
        {
            try 
            {
                global::Android.Net.Uri uri = global::Android.Net.Uri.Parse(strUri);

                Intent webiIntent = new Intent(Intent.ActionView, uri);
                // If parsing or this launch throws, the catch below turns the failure into a false
                // result.
                QuaralinDialogViewController.Current.StartActivity(webiIntent);

                return true;

            }
            catch (Exception)
             
            {
                return false;
             }

            
        }


    }
}
