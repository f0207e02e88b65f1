/*
 * Base Android view that registers each instance with MemoryMonitorService in every one of its
 * five constructors, including the JNI handle constructor the runtime uses to wrap an existing
 * Java object, and calls MemoryMonitorService.Remove from its finalizer.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Common.Domain.MemoryProfiling;

namespace Mobile.Droid.miriNex.Views;

public class ViewWithMemoryTracking : View
{
    protected ViewWithMemoryTracking(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
    {
        MemoryMonitorService.Add(this);
    }

    public ViewWithMemoryTracking(Context? context) : base(context)
    {
        MemoryMonitorService.Add(this);
    }

    public ViewWithMemoryTracking(Context? context, IAttributeSet? attrs) : base(context, attrs)
    {
        MemoryMonitorService.Add(this);
    }

    public ViewWithMemoryTracking(Context? context, IAttributeSet? attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
    {
        MemoryMonitorService.Add(this);
    }

    public ViewWithMemoryTracking(Context? context, IAttributeSet? attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
    {
        MemoryMonitorService.Add(this);
    }

    /// <summary>
    /// Remove takes no argument, so the call does not name which instance is being finalized; it
    /// runs on the garbage collector's finalizer thread.
    /// </summary>
    ~ViewWithMemoryTracking()
    {
        MemoryMonitorService.Remove();
    }
}
