// Stand-in for android.text.Layout: text laid out in fixed-size cells (half the text size wide, 1.2 times high), one line per '\n'.
using System;

namespace Android.Text
{
    public class Layout : Java.Lang.Object
    {
        private readonly string[] _lines;
        private readonly float _charWidth;
        private readonly float _lineHeight;

        internal Layout(string text, float textSize)
        {
            _lines = (text ?? string.Empty).Split('\n');
            _charWidth = Math.Max(1f, textSize / 2);
            _lineHeight = Math.Max(1f, textSize * 1.2f);
        }

        public int GetLineForVertical(int vertical) => Math.Clamp((int)(vertical / _lineHeight), 0, _lines.Length - 1);

        public int GetOffsetForHorizontal(int line, float horiz)
        {
            var start = 0;
            for (var i = 0; i < line; i++)
            {
                start += _lines[i].Length + 1;
            }

            return start + Math.Clamp((int)Math.Round(horiz / _charWidth), 0, _lines[line].Length);
        }
    }
}
