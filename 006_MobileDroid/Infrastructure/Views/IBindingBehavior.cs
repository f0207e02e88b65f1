using System;

namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// Keeps a view's bindings while its layout exists; disposing removes them.
    /// </summary>
    public interface IBindingBehavior : IDisposable
    {
        /// <summary>Creates the bindings again, so they re-read every source (e.g. after a language change).</summary>
        void InvalidateBindings();
    }
}
