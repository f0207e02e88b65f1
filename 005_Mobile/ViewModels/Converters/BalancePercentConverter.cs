using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// A share of the balance in percent, signed with two decimals, e.g. "+1.25%"; "-" when unknown.
    /// </summary>
    public sealed class BalancePercentConverter : ValueConverter<decimal?, string>
    {
        public static readonly BalancePercentConverter Instance = new BalancePercentConverter();

        protected override string TypedConvert(decimal? value, object parameter)
        {
            return value.HasValue ? value.Value.ToString("+0.00;-0.00;0.00", CultureInfo.CurrentCulture) + "%" : "-";
        }
    }
}
