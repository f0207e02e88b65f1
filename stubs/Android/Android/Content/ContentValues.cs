// Stand-in for android.content.ContentValues.
using System.Collections.Generic;

namespace Android.Content
{
    public sealed class ContentValues : Java.Lang.Object
    {
        internal Dictionary<string, string> Values { get; } = new Dictionary<string, string>();

        /// <summary>
        /// Takes only strings here; Android's ContentValues also has Put overloads for numbers,
        /// booleans and byte arrays.
        /// </summary>
        public void Put(string key, string value) => Values[key] = value;
    }
}
