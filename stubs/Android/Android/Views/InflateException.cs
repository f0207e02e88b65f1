// Stand-in for android.view.InflateException.
using System;

namespace Android.Views
{
    public class InflateException : Exception
    {
        public InflateException(string message) : base(message)
        {
        }

        public InflateException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
