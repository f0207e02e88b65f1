/*
 * Value equality for StringPaintKeyKey: two keys match only when both the string value and the
 * paint key are equal.
 */
using System.Collections.Generic;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Extensions
{
    public readonly partial struct StringPaintKeyKey
    {
        public bool Equals(StringPaintKeyKey other)
        {
            return _value == other._value && EqualityComparer<PaintKey>.Default.Equals(_paintKey, other._paintKey);
        }
    }
}
