// Stand-in for android.view.ViewPropertyAnimator: sets the target values once its duration has passed on the main looper.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Views.Animations;

namespace Android.Views
{
    public class ViewPropertyAnimator : Java.Lang.Object
    {
        private readonly View _view;
        private readonly List<Action> _targets = new List<Action>();
        private Java.Lang.IRunnable _startAction;
        private Java.Lang.IRunnable _endAction;
        private bool _scheduled;
        private Action _end;

        internal ViewPropertyAnimator(View view)
        {
            _view = view;
        }

        public long Duration { get; private set; } = 300;

        public ViewPropertyAnimator SetDuration(long duration)
        {
            Duration = duration;
            return this;
        }

        public ViewPropertyAnimator SetStartDelay(long startDelay)
        {
            StartDelay = startDelay;
            return this;
        }

        public long StartDelay { get; private set; }

        /// <summary>
        /// Ignores the interpolator, unlike Android, which uses it to shape the motion.
        /// </summary>
        public ViewPropertyAnimator SetInterpolator(IInterpolator interpolator) => this;

        /// <summary>
        /// Each target is only stored: the view jumps to it once StartDelay plus Duration has
        /// passed, whereas Android changes it gradually over the duration.
        /// </summary>
        public ViewPropertyAnimator Alpha(float value) => Target(() => _view.Alpha = value);

        public ViewPropertyAnimator TranslationX(float value) => Target(() => _view.TranslationX = value);

        public ViewPropertyAnimator TranslationY(float value) => Target(() => _view.TranslationY = value);

        public ViewPropertyAnimator X(float value) => Target(() => _view.X = value);

        public ViewPropertyAnimator Y(float value) => Target(() => _view.Y = value);

        public ViewPropertyAnimator ScaleX(float value) => Target(() => _view.ScaleX = value);

        public ViewPropertyAnimator ScaleY(float value) => Target(() => _view.ScaleY = value);

        public ViewPropertyAnimator Rotation(float value) => Target(() => _view.Rotation = value);

        public ViewPropertyAnimator WithStartAction(Java.Lang.IRunnable runnable)
        {
            _startAction = runnable;
            return this;
        }

        public ViewPropertyAnimator WithEndAction(Java.Lang.IRunnable runnable)
        {
            _endAction = runnable;
            return this;
        }

        public void Start()
        {
            _scheduled = false;
            Device.MainHandler.RemoveCallbacks(Start);
            // The start action runs at once, before StartDelay, but Android runs it after the
            // delay. Both actions also stay set for later Start calls, while Android uses them for
            // one animation only.
            _startAction?.Run();
            _end = () =>
            {
                _end = null;
                foreach (var target in _targets.ToArray())
                {
                    target();
                }

                _targets.Clear();
                _endAction?.Run();
            };
            Device.MainHandler.PostDelayed(_end, StartDelay + Duration);
        }

        public void Cancel()
        {
            Device.MainHandler.RemoveCallbacks(Start);
            if (_end != null)
            {
                Device.MainHandler.RemoveCallbacks(_end);
                _end = null;
            }

            _scheduled = false;
            _targets.Clear();
        }

        private ViewPropertyAnimator Target(Action apply)
        {
            _targets.Add(apply);
            if (!_scheduled)
            {
                _scheduled = true;
                Device.MainHandler.Post(Start);
            }

            return this;
        }
    }
}
