// Stand-in for Xamarin.Android's ViewGroup.ChildViewRemovedEventArgs (the arguments of ViewGroup.ChildViewRemoved).
using System;

namespace Android.Views
{
    public partial class ViewGroup
    {
        public class ChildViewRemovedEventArgs : EventArgs
        {
            public ChildViewRemovedEventArgs(View parent, View child)
            {
                Parent = parent;
                Child = child;
            }

            public View Parent { get; }

            public View Child { get; }
        }
    }
}
