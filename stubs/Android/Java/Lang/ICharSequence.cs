// Stand-in for java.lang.CharSequence (Java.Lang.ICharSequence).
using System.Collections.Generic;
using Android.Runtime;

namespace Java.Lang
{
    public interface ICharSequence : IJavaObject, IEnumerable<char>
    {
        char CharAt(int index);

        int Length();

        ICharSequence SubSequenceFormatted(int start, int end);

        string ToString();
    }
}
