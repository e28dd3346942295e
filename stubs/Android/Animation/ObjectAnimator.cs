// Stand-in for Android.Animation.ObjectAnimator (Mono.Android): nothing is drawn, so an animation ends as it starts:
// Start sets the animated float property (e.g. "translationX" -> TranslationX) of the target to its last value.
using System;
using System.Reflection;

namespace Android.Animation
{
    public sealed class ObjectAnimator : Java.Lang.Object
    {
        readonly Java.Lang.Object _target;
        readonly string _propertyName;
        readonly float[] _values;

        ObjectAnimator(Java.Lang.Object target, string propertyName, float[] values)
        {
            _target = target;
            _propertyName = propertyName;
            _values = values;
        }

        internal long Duration { get; private set; }

        public static ObjectAnimator OfFloat(Java.Lang.Object target, string propertyName, params float[] values)
        {
            return new ObjectAnimator(target, propertyName, values);
        }

        public ObjectAnimator SetDuration(long duration)
        {
            Duration = duration;
            return this;
        }

        public void Start()
        {
            if (_target == null || _values == null || _values.Length == 0 || string.IsNullOrEmpty(_propertyName))
            {
                return;
            }
            var name = char.ToUpperInvariant(_propertyName[0]) + _propertyName.Substring(1);
            var property = _target.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            if (property == null || property.PropertyType != typeof(float) || !property.CanWrite)
            {
                // A missing, non-float or read-only property throws here, whereas Android only
                // logs a warning and the animation does nothing.
                throw new InvalidOperationException("No float property " + _propertyName + " on " + _target.GetType().Name);
            }
            property.SetValue(_target, _values[_values.Length - 1]);
        }
    }
}
