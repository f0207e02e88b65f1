// Stand-in for java.lang.Runnable as Xamarin wraps an Action.
using System;

namespace Java.Lang
{
    public sealed class Runnable : Object, IRunnable
    {
        private readonly Action _action;

        public Runnable(Action action)
        {
            _action = action;
        }

        public void Run() => _action();
    }
}
