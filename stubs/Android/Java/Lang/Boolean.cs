// Stand-in for java.lang.Boolean (Java.Lang.Boolean): a boxed bool.
namespace Java.Lang
{
    public sealed class Boolean : Object
    {
        public Boolean(bool value)
        {
            Value = value;
        }

        public bool Value { get; }

        public override string ToString() => Value ? "true" : "false";

        public override bool Equals(object obj) => obj is Boolean other && other.Value.Equals(Value);

        /// <summary>
        /// Gives .NET's bool hash code, not Java's Boolean values of 1231 for true and 1237 for
        /// false.
        /// </summary>
        public override int GetHashCode() => Value.GetHashCode();
    }
}
