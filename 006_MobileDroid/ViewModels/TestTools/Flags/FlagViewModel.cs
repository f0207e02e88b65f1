namespace Mobile.Droid.ViewModels.TestTools.Flags
{
    /// <summary>
    /// One on/off setting of the build and its value.
    /// </summary>
    public sealed class FlagViewModel
    {
        public FlagViewModel(string name, bool value)
        {
            Name = name;
            Value = value ? "on" : "off";
        }

        public string Name { get; }

        public string Value { get; }
    }
}
