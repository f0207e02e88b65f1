// Stand-in for MvvmCross: runs actions on Android's main looper (directly when already on it).
using System;
using Android.OS;
using MvvmCross.Platform.Core;

namespace MvvmCross.Droid.Views
{
    public class MvxAndroidMainThreadDispatcher : MvxMainThreadDispatcher
    {
        public override bool RequestMainThreadAction(Action action, bool maskExceptions = true)
        {
            if (Looper.MyLooper() == Looper.MainLooper)
            {
                ExceptionMaskedAction(action, maskExceptions);
                return true;
            }

            new Handler(Looper.MainLooper).Post(() => ExceptionMaskedAction(action, maskExceptions));
            return true;
        }
    }
}
