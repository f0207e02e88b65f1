/*
 * Adds nothing over its base. The constructors pass straight through, including the handle
 * constructor the runtime uses to wrap an existing Java object.
 */
namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView;

using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

public class DecoratedRecyclerView : DecoratedRecyclerViewBase
{
    public DecoratedRecyclerView(Context context, IAttributeSet attrs)
        : base(context, attrs)
    {
    }

    public DecoratedRecyclerView(Context context, IAttributeSet attrs, int defStyle)
        : base(context, attrs, defStyle)
    {
    }

    protected DecoratedRecyclerView(IntPtr javaReference, JniHandleOwnership transfer)
        : base(javaReference, transfer)
    {
    }
}
