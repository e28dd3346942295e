// Stand-in for Android.Content.Intent and Android.Content.ActivityFlags (Mono.Android): an intent names an activity
// class (started by the stand-in's activity manager) or an action for outside the app, with extras and flags.
using System;
using Android.OS;

namespace Android.Content
{
    public class Intent : Java.Lang.Object
    {
        #region Constants

        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ActionView = "android.intent.action.VIEW";

        #endregion

        #region Fields

        Bundle _extras;

        #endregion

        #region Constructors

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public Intent(Context packageContext, System.Type type)
        {
            ActivityType = type;
        }

        #endregion

        #region State

        public string Action { get; set; }

        public Android.Net.Uri Data { get; set; }

        /// <summary>The MIME type (SetType).</summary>
        public string Type { get; private set; }

        public ActivityFlags Flags { get; set; }

        /// <summary>The extras, or null when none were put.</summary>
        public Bundle Extras
        {
            get { return _extras; }
        }

        /// <summary>The activity class this intent starts, or null for an intent meant outside the app.</summary>
        internal System.Type ActivityType { get; }

        #endregion

        #region Methods

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            return Put(name, value);
        }

        public Intent PutExtra(string name, byte[] value)
        {
            return Put(name, value);
        }

        public Intent PutExtra(string name, IParcelable value)
        {
            return Put(name, value);
        }

        public string GetStringExtra(string name)
        {
            return _extras?.Get(name) as string;
        }

        public byte[] GetByteArrayExtra(string name)
        {
            return _extras?.Get(name) as byte[];
        }

        Intent Put(string name, object value)
        {
            (_extras ?? (_extras = new Bundle())).Put(name, value);
            return this;
        }

        #endregion
    }

    [Flags]
    public enum ActivityFlags
    {
        ClearTask = 0x8000,
        ClearTop = 0x4000000,
        NewTask = 0x10000000
    }
}
