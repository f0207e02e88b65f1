/*
 * Exposes a separate CustomTouch event that carries Android touch event arguments.
 */
namespace Mobile.Droid.miriNex.Views.Controls;

using System;
using Android.Views;

public interface ICustomTouchEvent
{
    event EventHandler<View.TouchEventArgs> CustomTouch;
}
