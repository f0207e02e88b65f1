// Stand-in for java.lang.Double (Java.Lang.Double): a boxed double.
namespace Java.Lang
{
    public sealed class Double : Object
    {
        public Double(double value)
        {
            Value = value;
        }

        public double Value { get; }

        /// <summary>
        /// Whole numbers print without ".0" here ("1"), unlike Java's "1.0".
        /// </summary>
        public override string ToString() => Value.ToString(System.Globalization.CultureInfo.InvariantCulture);

        public override bool Equals(object obj) => obj is Double other && other.Value.Equals(Value);

        public override int GetHashCode() => Value.GetHashCode();
    }
}
