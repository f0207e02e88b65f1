// Stand-in for android.app.Activity: its lifecycle is driven by the stand-in device in Android's order.
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public class Activity : ContextThemeWrapper
    {
        public Activity()
        {
        }

        protected Activity(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public Intent Intent { get; set; }

        public Application Application => Device.Application;

        public Window Window { get; internal set; }

        public LayoutInflater LayoutInflater => (LayoutInflater)GetSystemService(LayoutInflaterService);

        public bool IsFinishing { get; private set; }

        public bool IsDestroyed { get; private set; }

        public View CurrentFocus => Device.FocusedView;

        internal int ResultCode { get; private set; }

        internal Intent ResultData { get; private set; }

        internal Activity Caller { get; set; }

        internal int RequestCode { get; set; } = -1;

        internal ActivityState State { get; set; }

        public virtual void SetContentView(int layoutResID)
        {
            Window.ContentParent.RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, Window.ContentParent, true);
        }

        public virtual void SetContentView(View view)
        {
            Window.ContentParent.RemoveAllViews();
            Window.ContentParent.AddView(view, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
        }

        public View FindViewById(int id) => Window.DecorView.FindViewById(id);

        public T FindViewById<T>(int id)
            where T : View => Window.DecorView.FindViewById<T>(id);

        public override void StartActivity(Intent intent) => Device.StartActivity(intent, this, -1);

        public void StartActivityForResult(Intent intent, int requestCode) => Device.StartActivity(intent, this, requestCode);

        /// <summary>
        /// The fill-in intent and the flags are ignored here, and the pending intent's own intent
        /// is started. Android merges the fill-in intent first.
        /// </summary>
        public void StartIntentSenderForResult(IntentSender intent, int requestCode, Intent fillInIntent, ActivityFlags flagsMask, ActivityFlags flagsValues, int extraFlags) =>
            Device.StartActivity(intent.PendingIntent.Intent, this, requestCode);

        public void SetResult(Result resultCode) => SetResult(resultCode, null);

        public void SetResult(Result resultCode, Intent data)
        {
            ResultCode = (int)resultCode;
            ResultData = data;
        }

        public virtual void Finish()
        {
            if (!IsFinishing)
            {
                IsFinishing = true;
                Device.FinishActivity(this);
            }
        }

        /// <summary>The device keeps no task list, so this finishes the activity.</summary>
        public void FinishAndRemoveTask() => Finish();

        public virtual void OnBackPressed() => Finish();

        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
        }

        public void Recreate() => Device.MainHandler.Post(() => Device.RecreateActivity(this));

        /// <summary>
        /// The base lifecycle methods are empty here, so overrides may skip the base call. Android
        /// throws SuperNotCalledException when they don't call it.
        /// </summary>
        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnPostCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnRestart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPostResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        internal Bundle PerformSaveInstanceState()
        {
            var state = new Bundle();
            // Nothing is saved here and no lifecycle callback hears of it. Android's base saves
            // the window's view state and calls OnActivitySaveInstanceState.
            OnSaveInstanceState(state);
            return state;
        }

        internal virtual void PerformCreate(Bundle state)
        {
            OnCreate(state);
            State = ActivityState.Created;
            // Callbacks run here after the whole OnCreate override, while on Android they run when
            // the override calls the base OnCreate.
            Device.Application.DispatchActivityCreated(this, state);
        }

        internal void PerformPostCreate(Bundle state) => OnPostCreate(state);

        internal virtual void PerformStart()
        {
            if (State == ActivityState.Stopped)
            {
                OnRestart();
            }

            OnStart();
            State = ActivityState.Started;
            Device.Application.DispatchActivityStarted(this);
        }

        internal virtual void PerformResume()
        {
            OnResume();
            State = ActivityState.Resumed;
            Device.Application.DispatchActivityResumed(this);
            OnPostResume();
        }

        internal virtual void PerformPause()
        {
            OnPause();
            State = ActivityState.Paused;
            Device.Application.DispatchActivityPaused(this);
        }

        internal virtual void PerformStop()
        {
            OnStop();
            State = ActivityState.Stopped;
            Device.Application.DispatchActivityStopped(this);
        }

        internal virtual void PerformDestroy()
        {
            OnDestroy();
            State = ActivityState.Destroyed;
            IsDestroyed = true;
            Device.Application.DispatchActivityDestroyed(this);
        }

        internal void PerformNewIntent(Intent intent) => OnNewIntent(intent);

        internal void PerformActivityResult(int requestCode, int resultCode, Intent data) => OnActivityResult(requestCode, (Result)resultCode, data);

        internal enum ActivityState
        {
            Initialized,
            Created,
            Started,
            Resumed,
            Paused,
            Stopped,
            Destroyed
        }
    }
}
