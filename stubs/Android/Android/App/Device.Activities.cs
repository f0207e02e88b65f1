// The stand-in device's activity stack: starts, resumes, finishes activities in Android's lifecycle order.
using System;
using System.Linq;
using Android.Content;
using Android.Views;

namespace Android.App
{
    public static partial class Device
    {
        /// <summary>
        /// The device's file picker, asked for content: the user picks the newest file in the device's Downloads
        /// folder; with none there the pick is cancelled. The result reaches the caller as Android delivers it, later.
        /// </summary>
        private static void PickFile(Activity caller, int requestCode)
        {
            var folder = new System.IO.DirectoryInfo(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads).AbsolutePath);
            var file = folder.GetFiles().OrderByDescending(f => f.LastWriteTimeUtc).FirstOrDefault();
            Android.Util.Log.Info("Device", file == null ? $"The file picker finds no file in {folder.FullName}; cancelled" : $"The file picker picks {file.FullName}");
            var data = file == null ? null : new Intent().SetData(Android.Net.Uri.FromFile(new Java.IO.File(file.FullName)));
            new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() => caller.PerformActivityResult(requestCode, file == null ? (int)Result.Canceled : (int)Result.Ok, data));
        }

        internal static void StartActivity(Intent intent, Activity caller, int requestCode)
        {
            if (!ResolveActivity(intent))
            {
                // A chooser names the intent it offers; its text is what a share sends.
                var offered = intent.Extras?.Get(Intent.ExtraIntent) as Intent ?? intent;
                if (offered.Action == Intent.ActionGetContent && caller != null && requestCode >= 0)
                {
                    PickFile(caller, requestCode);
                    return;
                }

                Android.Util.Log.Info("Device", $"No activity handles intent {intent.Action} {offered.Type} {offered.GetStringExtra("android.intent.extra.TEXT")}; ignored");
                return;
            }

            var previous = _activities.LastOrDefault(a => a.State == Activity.ActivityState.Resumed);
            var existing = _activities.FirstOrDefault(a => a.GetType() == intent.ComponentType && !a.IsFinishing);
            // Either flag here reuses the instance wherever it sits in the stack and finishes
            // those above it. On Android, SingleTop reuses only the top activity, and ClearTop
            // alone recreates a standard-mode activity.
            if (existing != null && ((intent.Flags & (ActivityFlags.ClearTop | ActivityFlags.SingleTop)) != 0 || LaunchesSingle(existing.GetType())))
            {
                foreach (var above in _activities.SkipWhile(a => a != existing).Skip(1).ToArray())
                {
                    above.Finish();
                }

                existing.Intent = intent;
                existing.PerformNewIntent(intent);
                return;
            }

            previous?.PerformPause();
            var activity = (Activity)Create(intent.ComponentType);
            activity.Intent = intent;
            activity.Caller = caller;
            activity.RequestCode = requestCode;
            activity.Attach(new DeviceContext());
            activity.Window = new Window(activity, intent.ComponentType.Name);
            _activities.Add(activity);
            activity.PerformCreate(null);
            if (!activity.IsFinishing)
            {
                activity.PerformStart();
                activity.PerformPostCreate(null);
                activity.PerformResume();
            }

            if (activity.IsFinishing)
            {
                if (previous?.State == Activity.ActivityState.Paused)
                {
                    previous.PerformResume();
                }

                return;
            }

            activity.Window.DecorView.DispatchAttachedToWindow();
            activity.Window.DecorView.RequestLayout();
            // A covered activity stops, its views stay attached to its window until it is destroyed, as on Android.
            previous?.PerformStop();

            if ((intent.Flags & ActivityFlags.ClearTask) != 0)
            {
                foreach (var other in _activities.Where(a => a != activity).ToArray())
                {
                    other.Finish();
                }
            }
        }

        /// <summary>Destroys the activity and starts a new instance of it in its place, given the state it saved.</summary>
        internal static void RecreateActivity(Activity activity)
        {
            var index = _activities.IndexOf(activity);
            if (index < 0 || activity.IsFinishing)
            {
                return;
            }

            var resumed = activity.State == Activity.ActivityState.Resumed;
            if (resumed)
            {
                activity.PerformPause();
            }

            // State is saved before OnStop here, while Android saves it after OnStop for apps
            // targeting newer platforms.
            var state = activity.PerformSaveInstanceState();
            if (activity.Window.DecorView.IsAttachedToWindow)
            {
                activity.Window.DecorView.DispatchDetachedFromWindow();
            }

            if (activity.State != Activity.ActivityState.Stopped)
            {
                activity.PerformStop();
            }

            activity.PerformDestroy();
            var fresh = (Activity)Create(activity.GetType());
            fresh.Intent = activity.Intent;
            fresh.Caller = activity.Caller;
            fresh.RequestCode = activity.RequestCode;
            fresh.Attach(new DeviceContext());
            fresh.Window = new Window(fresh, activity.Window.Title);
            _activities[index] = fresh;
            fresh.PerformCreate(state);
            fresh.PerformStart();
            // OnRestoreInstanceState is not called here. Android calls it between OnStart and
            // OnPostCreate when state was saved.
            fresh.PerformPostCreate(state);
            if (resumed)
            {
                fresh.PerformResume();
                fresh.Window.DecorView.DispatchAttachedToWindow();
                fresh.Window.DecorView.RequestLayout();
            }
        }

        internal static void FinishActivity(Activity activity)
        {
            if (!_activities.Contains(activity))
            {
                return;
            }

            var wasResumed = activity.State == Activity.ActivityState.Resumed;
            if (wasResumed)
            {
                activity.PerformPause();
            }

            _activities.Remove(activity);
            var next = _activities.LastOrDefault(a => !a.IsFinishing);
            if (wasResumed && next != null && next.State != Activity.ActivityState.Resumed)
            {
                // The result reaches the caller only when the finished activity was resumed and
                // the caller is directly below it. Android delivers it to the caller in either
                // case.
                if (activity.Caller == next && activity.RequestCode >= 0)
                {
                    next.PerformActivityResult(activity.RequestCode, activity.ResultCode, activity.ResultData);
                }

                if (next.State == Activity.ActivityState.Stopped)
                {
                    next.PerformStart();
                }

                next.PerformResume();
                if (!next.Window.DecorView.IsAttachedToWindow)
                {
                    next.Window.DecorView.DispatchAttachedToWindow();
                }

                next.Window.DecorView.RequestLayout();
            }

            if (activity.Window.DecorView.IsAttachedToWindow)
            {
                activity.Window.DecorView.DispatchDetachedFromWindow();
            }

            if (activity.State == Activity.ActivityState.Started || activity.State == Activity.ActivityState.Paused)
            {
                activity.PerformStop();
            }

            activity.PerformDestroy();
            foreach (var window in _dialogWindows.Where(w => w.Context == activity).ToArray())
            {
                window.Owner?.Dismiss();
            }
        }
    }
}
