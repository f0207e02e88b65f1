// Stand-in for com.google.android.material.slider.BaseOnChangeListener.
using Android.Runtime;

namespace Google.Android.Material.Slider
{
    [Register("com/google/android/material/slider/BaseOnChangeListener", "", "")]
    public interface IBaseOnChangeListener : IJavaObject
    {
        void OnValueChange(Java.Lang.Object slider, float value, bool fromUser);
    }
}
