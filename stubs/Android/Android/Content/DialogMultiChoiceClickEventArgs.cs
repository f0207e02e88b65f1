// Stand-in for Xamarin.Android's Android.Content.DialogMultiChoiceClickEventArgs.
using System;

namespace Android.Content
{
    public class DialogMultiChoiceClickEventArgs : EventArgs
    {
        public DialogMultiChoiceClickEventArgs(int which, bool isChecked)
        {
            Which = which;
            IsChecked = isChecked;
        }

        public int Which { get; }

        public bool IsChecked { get; }
    }
}
