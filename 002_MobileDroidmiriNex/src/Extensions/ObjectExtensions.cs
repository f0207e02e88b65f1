/*
 * Converts a .NET value to a Java object for Android APIs. Null stays null, a sequence of strings
 * becomes a java.util.ArrayList, and anything else becomes its ToString text.
 */
using System.Collections.Generic;
using Java.Lang;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class ObjectExtensions
    {
        public static Object ToJavaObject(this object value)
        {
            if (value == null)
            {
                return null;
            }

            // This check must come before the ToString fallback; a plain string is not an
            // IEnumerable<string>, so it still goes to ToString.
            if (value is IEnumerable<string> enumerable)
            {
                return GetEnumerableAsJavaObject(enumerable);
            }

            return value.ToString();
        }

        private static Object GetEnumerableAsJavaObject(IEnumerable<string> enumerable)
        {
            // Elements are copied in enumeration order, and the sequence is read once.
            var listTarget = new Java.Util.ArrayList();
            foreach (var element in enumerable)
            {
                listTarget.Add((Object)element);
            }
            return listTarget;
        }
    }
}
