namespace Mobile.ViewModels.CreateAccount
{
    /// <summary>
    /// A leverage the new account may have, shown as "1:100".
    /// </summary>
    public sealed class LeverageViewModel
    {
        public LeverageViewModel(int value)
        {
            Value = value;
        }

        public int Value { get; }

        public override bool Equals(object obj) => obj is LeverageViewModel other && other.Value == Value;

        public override int GetHashCode() => Value;

        public override string ToString() => "1:" + Value;
    }
}
