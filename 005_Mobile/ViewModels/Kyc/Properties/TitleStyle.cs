namespace Mobile.ViewModels.Kyc.Properties
{
    /// <summary>
    /// How the title of a profile property's drop-down is shown; <see cref="Normal"/> is the default look.
    /// </summary>
    public enum TitleStyle
    {
        Default,
        Normal = Default,
        Accent
    }
}
