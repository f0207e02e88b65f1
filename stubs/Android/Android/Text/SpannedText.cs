// Stand-in for the text-with-spans storage shared by android.text.SpannableString and SpannableStringBuilder.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Java.Lang;

namespace Android.Text
{
    public abstract class SpannedText : Object, ISpannable
    {
        private protected readonly List<(Object What, int Start, int End, SpanTypes Flags)> _spans = new List<(Object, int, int, SpanTypes)>();

        internal IEnumerable<(Object What, int Start, int End, SpanTypes Flags)> Spans => _spans;

        private protected System.Text.StringBuilder Text { get; } = new System.Text.StringBuilder();

        public char CharAt(int index) => Text[index];

        public int Length() => Text.Length;

        public ICharSequence SubSequenceFormatted(int start, int end) => new String(Text.ToString(start, end - start));

        /// <summary>
        /// Android rejects bad bounds with IndexOutOfBoundsException; this stub stores any start
        /// and end.
        /// </summary>
        public void SetSpan(Object what, int start, int end, SpanTypes flags)
        {
            RemoveSpan(what);
            _spans.Add((what, start, end, flags));
        }

        public void RemoveSpan(Object what) => _spans.RemoveAll(s => s.What == what);

        public int GetSpanStart(Object tag) => _spans.FirstOrDefault(s => s.What == tag).What != null ? _spans.First(s => s.What == tag).Start : -1;

        public int GetSpanEnd(Object tag) => _spans.FirstOrDefault(s => s.What == tag).What != null ? _spans.First(s => s.What == tag).End : -1;

        /// <summary>
        /// Spans that only touch the range at an edge count here; Android skips them unless the
        /// span or the range is empty.
        /// </summary>
        public Object[] GetSpans(int start, int end, Class type) =>
            _spans.Where(s => s.Start <= end && s.End >= start && (type == null || type.IsInstance(s.What))).Select(s => s.What).ToArray();

        public override string ToString() => Text.ToString();

        public IEnumerator<char> GetEnumerator() => ToString().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
