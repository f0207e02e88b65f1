// Stand-in for android.widget.SeekBar.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    /// <summary>
    /// Raises only ProgressChanged; Android's SeekBar also raises start- and stop-tracking-touch
    /// events.
    /// </summary>
    public class SeekBar : ProgressBar
    {
        public SeekBar(Context context) : this(context, null)
        {
        }

        public SeekBar(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public SeekBar(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public SeekBar(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected SeekBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private int _progress;

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        public override int Progress
        {
            get => _progress;
            set => SetProgress(value, false);
        }

        internal void SetProgress(int value, bool fromUser)
        {
            value = Math.Max(Min, Math.Min(Max, value));
            if (value == _progress)
            {
                return;
            }

            _progress = value;
            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, value, fromUser));
        }

        internal override string DumpText => $"{Progress}/{Max}";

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
