namespace Common.Domain.Copy.PlantStatuses
{
    /// <summary>
    /// How a broker's plant takes part in copy trading.
    /// </summary>
    public enum PlantStatus
    {
        Unknown,
        Guest,
        Demo,
        Member,
        Isolated
    }
}
