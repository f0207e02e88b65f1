/*
 * Holds the current MainActivity instance, which callers set or report as destroyed, and raises
 * Changed so subscribers can react to the held activity.
 */
using System;

namespace Mobile.Droid.miriNex.Services.MainActivity
{
    public interface IUIThreadMainActivityProvider
    {
        global::Mobile.Droid.miriNex.Views.Main.MainActivity MainActivity { get; }

        event Action Changed;

        void OnActivityDestroyed(global::Mobile.Droid.miriNex.Views.Main.MainActivity mainActivity);
        void SetActivity(global::Mobile.Droid.miriNex.Views.Main.MainActivity mainActivity);
    }
}
