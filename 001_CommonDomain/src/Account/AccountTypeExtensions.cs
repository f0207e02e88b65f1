/*
 * Maps account-type enum values to display text and to the arrangement types they allow. Each
 * mapping throws on any value it does not list, so a new enum member must be added to these
 * switches before it is used.
 */
using System;
using System.Collections.Generic;
using Core.GuiSettings.Model.AccountCreation;
using Mobile.LocalizedStrings;

namespace Common.Domain.Account
{
	public static class AccountTypeExtensions
	{
		public static string ToLocalizedString(this AccountType accountType)
		{
			switch (accountType)
			{
				case AccountType.Hedged:
					return MobileStrings.Hedging;
				case AccountType.Netted:
					return MobileStrings.Netting;
				case AccountType.SpreadBetting:
					return MobileStrings.TraderCredentials_SpreadBetting;
				default:
					throw new ArgumentOutOfRangeException(nameof(accountType), accountType, null);
			}
		}

		/// <summary>
		/// The type Both expands into two entries, Hedging then Netting, while Hedged or Netted
		/// gives a one-item list. A new list is built on each call, so callers may keep or change
		/// it freely.
		/// </summary>
		public static IEnumerable<AccountArrangementType> ToAccountArrangementTypes(this Core.GuiSettings.Model.AccountCreation.AccountType accountType)
		{
			var array = new List<AccountArrangementType>();
			switch (accountType)
			{
				case Core.GuiSettings.Model.AccountCreation.AccountType.Hedged:
					array.Add(AccountArrangementType.Hedging);
					break;
				case Core.GuiSettings.Model.AccountCreation.AccountType.Netted:
					array.Add(AccountArrangementType.Netting);
					break;
				case Core.GuiSettings.Model.AccountCreation.AccountType.Both:
					array.Add(AccountArrangementType.Hedging);
					array.Add(AccountArrangementType.Netting);
					break;
				default:
					throw new ArgumentException();
			}

			return array;
		}
	}
}
