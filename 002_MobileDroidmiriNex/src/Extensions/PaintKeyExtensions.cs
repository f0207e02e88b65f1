/*
 * Resolves PaintKey values to Paint objects through the shared PaintCache.Instance and measures
 * text bounds with them. Results are memoized in a dictionary that the caller supplies, keyed by
 * text plus paint key. StringPaintKeyKey is that dictionary key: a value pair of text and
 * PaintKey. GetMaxTextBounds measures a copy of the text with every digit replaced, but caches the
 * result under the original text.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class PaintKeyExtensions
    {
        public static Paint GetImmutablePaint(this PaintKey paintKey) => PaintCache.Instance.GetImmutablePaint(paintKey);

        private static Rect GetTextBounds(this Paint paint, string text)
        {
            var result = new Rect();
            // A null text is measured with length 0.
            paint.GetTextBounds(text, 0, text?.Length ?? 0, result);
            return result;
        }

        public static Rect GetTextBounds(this PaintKey paintKey, string text, Dictionary<StringPaintKeyKey, Rect> cache)
        {
            var stringPaintKeyKey = new StringPaintKeyKey(text, paintKey);
            // On a hit the stored Rect object itself is returned, so callers share it with the
            // cache and must not modify it.
            if (cache.ContainsKey(stringPaintKeyKey))
            {
                return cache[stringPaintKeyKey];
            }

            var result = new Rect();
            // Unlike the private helper, this path reads text.Length directly, so text must not be
            // null.
            PaintCache.Instance.GetImmutablePaint(paintKey)
                .GetTextBounds(text, 0, text.Length, result);

            cache.Add(stringPaintKeyKey, result);

            return result;
        }

        public static Rect GetMaxTextBounds(this PaintKey paintKey, string text, Dictionary<StringPaintKeyKey, Rect> cache)
        {
            var stringPaintKeyKey = new StringPaintKeyKey(text, paintKey);
            if (cache.ContainsKey(stringPaintKeyKey))
            {
                return cache[stringPaintKeyKey];
            }
            
            // Every digit becomes '9' before measuring, e.g. "1,234.05" is measured as "9,999.99".
            // Separators, signs and letters are kept.
            var simplifiedText = new System.Text.StringBuilder();
            for (var i = 0; i < text.Length; i++)
            {
                simplifiedText.Append(char.IsDigit(text[i]) ? '9' : text[i]);
            }

            var result = PaintCache.Instance.GetImmutablePaint(paintKey)
                .GetTextBounds(simplifiedText.ToString());

            // Stored under the original text, so a later call with the same text and key skips the
            // rewrite. Texts that differ only in digits still get separate entries.
            cache.Add(stringPaintKeyKey, result);

            return result;
        }
    }

    public readonly partial struct StringPaintKeyKey : IEquatable<StringPaintKeyKey>
    {
        /// <summary>
        /// The measured text; one half of the composite key.
        /// </summary>
        private readonly string _value;
        /// <summary>
        /// The paint the text is measured with; the other half of the key.
        /// </summary>
        private readonly PaintKey _paintKey;

        public StringPaintKeyKey(string value, PaintKey paintKey)
        {
            _paintKey = paintKey;
            _value = value;
        }

        /// <summary>
        /// Boxed comparisons delegate to the typed Equals(StringPaintKeyKey) that IEquatable
        /// requires.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is StringPaintKeyKey key)
            {
                return Equals(key);
            }
            return false;
        }

        /// <summary>
        /// Combines both fields, so the same text under two paint keys normally hashes to different
        /// buckets.
        /// </summary>
        public override int GetHashCode() => HashCode.Combine(_paintKey, _value);
    }
}
