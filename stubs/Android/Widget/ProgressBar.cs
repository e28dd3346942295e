// Stand-in for Android.Widget.ProgressBar and SeekBar (Mono.Android): progress between 0 and Max; a seek bar raises
// ProgressChanged when its progress changes.
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class ProgressBar : View
    {
        int _max = 100;
        int _progress;

        public ProgressBar(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// This stub ignores attrs and defStyleAttr; Android reads values such as max and progress
        /// from them.
        /// </summary>
        public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context)
        {
        }

        public int Max
        {
            get
            {
                return _max;
            }
            set
            {
                _max = Math.Max(0, value);
                if (_progress > _max)
                {
                    Progress = _max;
                }
            }
        }

        public int Progress
        {
            get
            {
                return _progress;
            }
            set
            {
                var progress = Math.Min(Math.Max(0, value), _max);
                if (progress != _progress)
                {
                    _progress = progress;
                    OnProgressSet();
                }
            }
        }

        public Drawable ProgressDrawable { get; set; }

        internal virtual void OnProgressSet()
        {
        }
    }

    public class SeekBar : ProgressBar
    {
        public SeekBar(Context context)
            : base(context)
        {
            Clickable = true;
            Focusable = true;
        }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        internal override void OnProgressSet()
        {
            // FromUser is always false in this stub; Android passes true when the user drags the
            // thumb.
            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, Progress, false));
        }

        public class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser)
            {
                SeekBar = seekBar;
                Progress = progress;
                FromUser = fromUser;
            }

            public SeekBar SeekBar { get; }

            public int Progress { get; }

            public bool FromUser { get; }
        }
    }
}
