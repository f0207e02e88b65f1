using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Extensions
{
    public static class StringChunkExtensions
    {
        /// <summary>
        /// Splits the text into pieces of at most <paramref name="maxLength"/> characters, each ending after the last
        /// <paramref name="separator"/> that fits, or cut at the length when none does.
        /// </summary>
        public static IEnumerable<string> ChunksUpto(this string text, int maxLength, char separator)
        {
            var start = 0;
            while (text.Length - start > maxLength)
            {
                var cut = text.LastIndexOf(separator, start + maxLength - 1, maxLength);
                var length = cut < 0 ? maxLength : cut - start + 1;
                yield return text.Substring(start, length);
                start += length;
            }

            yield return text.Substring(start);
        }
    }
}
