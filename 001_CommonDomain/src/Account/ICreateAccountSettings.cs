/*
 * Carries the values used to offer account creation for one broker and plant: allowed account
 * types, default leverage and deposit currencies.
 */
using System.Collections.Generic;
using Core.GuiSettings.Model.AccountCreation;

namespace Common.Domain.Account
{
    public interface ICreateAccountSettings
    {
        string BrokerName { get; }
        string PlantId { get; }
        
        /// <summary>
        /// Fully qualified because this namespace declares its own AccountType enum; this type
        /// comes from the GUI settings model instead.
        /// </summary>
        Core.GuiSettings.Model.AccountCreation.AccountType AllowedAccountTypes { get; }
        
        int DefaultLeverage { get; }
        
        IReadOnlyList<string> DepositCurrencies { get; }
    }
}
