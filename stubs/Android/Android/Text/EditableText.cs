// Stand-in for the editable buffer behind an EditText.
using System.Collections;
using System.Collections.Generic;
using Java.Lang;

namespace Android.Text
{
    /// <summary>
    /// Unlike Android's Editable, this holds no text: reads call the getter, and Clear sets an
    /// empty string.
    /// </summary>
    internal sealed class EditableText : Object, IEditable
    {
        private readonly System.Action<string> _setText;
        private readonly System.Func<string> _getText;

        public EditableText(System.Func<string> getText, System.Action<string> setText)
        {
            _getText = getText;
            _setText = setText;
        }

        public char CharAt(int index) => _getText()[index];

        public int Length() => _getText().Length;

        public ICharSequence SubSequenceFormatted(int start, int end) => new String(_getText().Substring(start, end - start));

        public void Clear() => _setText(string.Empty);

        public override string ToString() => _getText();

        public IEnumerator<char> GetEnumerator() => _getText().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
