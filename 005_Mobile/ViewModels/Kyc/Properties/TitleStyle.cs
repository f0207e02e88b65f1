namespace Mobile.ViewModels.Kyc.Properties
{
    public enum TitleStyle
    {
        Normal,
        Default,
        Accent
    }
}
