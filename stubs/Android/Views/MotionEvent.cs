// Stand-in for Android.Views.MotionEvent (Mono.Android): a touch at a point; the finger of Android.StandIn.Screen
// records which view it touched.
namespace Android.Views
{
    public sealed class MotionEvent : Java.Lang.Object
    {
        internal View _target;

        MotionEvent(MotionEventActions action, float x, float y)
        {
            Action = action;
            X = x;
            Y = y;
        }

        public MotionEventActions Action { get; }

        public float X { get; }

        public float Y { get; }

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState)
        {
            return new MotionEvent(action, x, y);
        }
    }
}
