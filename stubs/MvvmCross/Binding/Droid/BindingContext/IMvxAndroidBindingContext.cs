namespace MvvmCross.Binding.Droid.BindingContext;

using System;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Core;
using MvvmCross.Binding.Droid.Views;

/// <summary>
/// Disposable, so owners must dispose it when the bound view goes away.
/// </summary>
public interface IMvxAndroidBindingContext : IMvxBindingContext , IDataContextConsumer, IDisposable
{
    IMvxLayoutInflaterHolder LayoutInflaterHolder { get; set; }
    View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToParent);
}
