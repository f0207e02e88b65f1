/*
 * Maps an optional menu icon type to its drawable resource id through a static lookup table. Null
 * gives null, meaning no icon, and a type missing from the table throws, so every MenuIconType
 * that reaches this converter needs an entry.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Platform.Converters;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class MenuIconTypeToResourceIdConverter : ValueConverter<MenuIconType?, int?>
	{
		public static readonly MenuIconTypeToResourceIdConverter Instance = new MenuIconTypeToResourceIdConverter();

		/// <summary>
		/// Built once when the type is initialized, and a duplicate key in the initializer would
		/// throw at that point. Values may repeat: ReportProblem and ReportPositionClosingProblem
		/// both use the failed drawable.
		/// </summary>
		private static readonly Dictionary<MenuIconType, int> _imageResourceIdByMenuIconType = new Dictionary<MenuIconType, int>
		{
			{ MenuIconType.AccountCurrency, Resource.Drawable.account },
			{ MenuIconType.ChangePassword, Resource.Drawable.change_password },
			{ MenuIconType.ContactUs, Resource.Drawable.contact_us },
			{ MenuIconType.DepositAndWithdraw, Resource.Drawable.deposit_and_withdraw },
			{ MenuIconType.Education, Resource.Drawable.education },
			{ MenuIconType.InAppNotification, Resource.Drawable.in_app_notifications },
			{ MenuIconType.InviteUsers, Resource.Drawable.invite_users },
			{ MenuIconType.Kyc, Resource.Drawable.identity_verification },
			{ MenuIconType.LicenceAgreement, Resource.Drawable.agreements_and_disclosures },
			{ MenuIconType.MonthlyStatement, Resource.Drawable.monthly_statements },
			{ MenuIconType.NewsAddition, Resource.Drawable.news },
			{ MenuIconType.Partners, Resource.Drawable.partners },
			{ MenuIconType.Openid, Resource.Drawable.openidlogo },
			{ MenuIconType.OrderHistory, Resource.Drawable.orders_history },
			{ MenuIconType.PersonalArea, Resource.Drawable.profile_icon },
			{ MenuIconType.PriceAlert, Resource.Drawable.price_alerts },
			{ MenuIconType.ReportProblem, Resource.Drawable.failed },
			{ MenuIconType.Settings, Resource.Drawable.settings },
			{ MenuIconType.SignOut, Resource.Drawable.logout },
			{ MenuIconType.Statements, Resource.Drawable.statements },
			{ MenuIconType.Theme, Resource.Drawable.day_night },
			{ MenuIconType.TwoFactorPassword, Resource.Drawable.two_factor_authentication },
			{ MenuIconType.ReportPositionClosingProblem, Resource.Drawable.failed }
		};

		private MenuIconTypeToResourceIdConverter()
		{
		}

		/// <summary>
		/// Forwards to the private static Convert, so the table lookup exists in one place.
		/// </summary>
		protected override int? TypedConvert(MenuIconType? menuIconType, object parameter)
		{
			return Convert(menuIconType);
		}

		private static int? Convert(MenuIconType? menuIconType)
		{
			// Null is valid input and returns null before the table is consulted.
			if (menuIconType == null)
			{
				return null;
			}

			// A key that is found returns its id; an unknown key falls through to the throw below,
			// which reports the value that was not found.
			if (_imageResourceIdByMenuIconType.ContainsKey(menuIconType.Value))
			{
				return _imageResourceIdByMenuIconType[menuIconType.Value];
			}

			throw new ArgumentOutOfRangeException(nameof(menuIconType), menuIconType, null);
		}
	}
}
