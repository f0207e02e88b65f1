namespace Common.Domain.Account
{
    /// <summary>
    /// Indicates how a bonus conversion rate should be interpreted.
    /// "USD Volume": bonus converts daily to currency units indicated by Bonus Conversion Rate, per USD of trading volume.
    /// "Lots": bonus converts daily to currency units indicated by Bonus Conversion Rate, per lot of trading volume.
    /// </summary>
    public enum BonusConversionType
    {
        /// <summary>
        /// Rate is applied per USD of traded volume, so conversion scales with notional value.
        /// </summary>
        UsdVolume,
        Lots
    }
}
