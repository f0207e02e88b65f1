namespace Common.Domain.Traders
{
    /// <summary>
    /// Trading permissions of a trader account, from fullest to none.
    /// </summary>
    public enum TraderAccessRights
    {
        FullAccess,
        CloseOnly,
        NoTrading,
        NoLogin
    }
}
