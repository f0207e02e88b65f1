using System;

namespace Core.GuiSettings.Model.AccountCreation
{
    /// <summary>
    /// The kinds of trading account a broker lets users open.
    /// </summary>
    [Flags]
    public enum AccountType
    {
        Hedged = 1,
        Netted = 2,
        Both = Hedged | Netted,
        SpreadBetting = 4
    }
}
