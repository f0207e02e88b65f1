namespace Core.Framework.Extension.Extensions
{
    public static class ToStringExtensions
    {
        /// <summary>The value's text, or <paramref name="nullValue"/> when the value is null (handy in logs).</summary>
        public static string ToStringOrNullValue(this object value, string nullValue = "<NULL>")
        {
            return value?.ToString() ?? nullValue;
        }
    }
}
