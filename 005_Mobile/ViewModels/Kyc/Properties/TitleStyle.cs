namespace Mobile.ViewModels.Kyc.Properties
{
    /// <summary>
    /// How a question's title is written; Default comes first, as a title bound before its question arrives gets the
    /// default value, and Normal is only the holder's state before any binding.
    /// </summary>
    public enum TitleStyle
    {
        Default,
        Accent,
        Normal
    }
}
