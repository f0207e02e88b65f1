namespace Mobile.ViewModels.Services.AssetClass
{
    /// <summary>
    /// The unit order sizes of an asset class are entered and shown in.
    /// </summary>
    public enum AssetClassTradingMode
    {
        Lots,
        Units
    }
}
