using System;

namespace Mobile.Droid.miriNex.Views.Chart
{
    public static class ActionExtensions
    {
        /// <summary>Invokes the handler when anything is subscribed.</summary>
        public static void Raise(this Action handler)
        {
            handler?.Invoke();
        }
    }
}
