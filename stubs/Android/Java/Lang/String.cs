// Stand-in for java.lang.String (Java.Lang.String).
using System.Collections;
using System.Collections.Generic;

namespace Java.Lang
{
    public sealed class String : Object, ICharSequence
    {
        private readonly string _value;

        public String(string value)
        {
            // A null value becomes empty here, while Java's String constructor throws on null.
            _value = value ?? string.Empty;
        }

        public char CharAt(int index) => _value[index];

        public int Length() => _value.Length;

        public ICharSequence SubSequenceFormatted(int start, int end) => new String(_value.Substring(start, end - start));

        public override string ToString() => _value;

        public override bool Equals(object obj) => obj is String other && other._value == _value;

        public override int GetHashCode() => _value.GetHashCode();

        public IEnumerator<char> GetEnumerator() => _value.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
