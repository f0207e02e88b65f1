// Stand-in for java.lang.Integer (Java.Lang.Integer): a boxed int.
namespace Java.Lang
{
    /// <summary>
    /// Derives from Object here, while java.lang.Integer derives from Number.
    /// </summary>
    public sealed class Integer : Object
    {
        public Integer(int value)
        {
            Value = value;
        }

        public int Value { get; }

        public override string ToString() => Value.ToString(System.Globalization.CultureInfo.InvariantCulture);

        public override bool Equals(object obj) => obj is Integer other && other.Value.Equals(Value);

        public override int GetHashCode() => Value.GetHashCode();
    }
}
