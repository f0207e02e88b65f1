// Stand-in for java.lang.Long (Java.Lang.Long): a boxed long.
namespace Java.Lang
{
    /// <summary>
    /// Derives from Object here, while java.lang.Long derives from Number.
    /// </summary>
    public sealed class Long : Object
    {
        public Long(long value)
        {
            Value = value;
        }

        public long Value { get; }

        public override string ToString() => Value.ToString(System.Globalization.CultureInfo.InvariantCulture);

        public override bool Equals(object obj) => obj is Long other && other.Value.Equals(Value);

        public override int GetHashCode() => Value.GetHashCode();
    }
}
