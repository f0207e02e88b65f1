/*
 * Keeps the quick trade options in the platform settings storage, each under a key made of
 * QuickTrade. and the property name. Booleans and enums use the storage's typed reads with a
 * default, while decimals are kept as invariant-culture text. Nothing is cached: each get reads
 * the storage and each set writes it.
 */
using System.Globalization;
using Core.Container.Attributes;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.ViewModels.Controls.Protection.StopLoss;

namespace Mobile.ViewModels.Services.QuickTrade
{
    [Export(typeof(IQuickTradeSettingsService))]
    public sealed class QuickTradeSettingsService : IQuickTradeSettingsService
    {
        /// <summary>
        /// Keys come from nameof, e.g. QuickTrade.StopLossPips, so renaming a property loses its
        /// saved value.
        /// </summary>
        private const string Prefix = "QuickTrade.";
        private readonly IPlatformSpecificSettingsStorage _storage;

        public QuickTradeSettingsService(IPlatformSpecificSettingsStorage storage)
        {
            _storage = storage;
        }

        public bool IsEnabled
        {
            get => GetBool(nameof(IsEnabled), false);
            set => SetBool(nameof(IsEnabled), value);
        }

        public QuickTradeMode Mode
        {
            // Stored as its long number, with DoubleTap when nothing is stored; reordering
            // QuickTradeMode's members would change what stored numbers mean.
            get => (QuickTradeMode)_storage.ReadLong(Prefix + nameof(Mode), (long)QuickTradeMode.DoubleTap);
            set => _storage.WriteLong(Prefix + nameof(Mode), (long)value);
        }

        public bool IsMarketOrderEnabled
        {
            // The only flag here that defaults to on.
            get => GetBool(nameof(IsMarketOrderEnabled), true);
            set => SetBool(nameof(IsMarketOrderEnabled), value);
        }

        public bool IsStopLossEnabled
        {
            get => GetBool(nameof(IsStopLossEnabled), false);
            set => SetBool(nameof(IsStopLossEnabled), value);
        }

        public decimal StopLossPips
        {
            get => GetDecimal(nameof(StopLossPips), 20m);
            set => SetDecimal(nameof(StopLossPips), value);
        }

        public bool IsTrailingStopLoss
        {
            get => GetBool(nameof(IsTrailingStopLoss), false);
            set => SetBool(nameof(IsTrailingStopLoss), value);
        }

        public OrderTriggerMethod StopLossTriggerMethod
        {
            get => (OrderTriggerMethod)_storage.ReadLong(Prefix + nameof(StopLossTriggerMethod), (long)OrderTriggerMethod.Trade);
            set => _storage.WriteLong(Prefix + nameof(StopLossTriggerMethod), (long)value);
        }

        public bool IsTakeProfitEnabled
        {
            get => GetBool(nameof(IsTakeProfitEnabled), false);
            set => SetBool(nameof(IsTakeProfitEnabled), value);
        }

        public decimal TakeProfitPips
        {
            get => GetDecimal(nameof(TakeProfitPips), 20m);
            set => SetDecimal(nameof(TakeProfitPips), value);
        }

        public bool IsMarketRangeEnabled
        {
            get => GetBool(nameof(IsMarketRangeEnabled), false);
            set => SetBool(nameof(IsMarketRangeEnabled), value);
        }

        public decimal MarketRangePips
        {
            get => GetDecimal(nameof(MarketRangePips), 5m);
            set => SetDecimal(nameof(MarketRangePips), value);
        }

        private bool GetBool(string name, bool defaultValue) => _storage.ReadBoolean(Prefix + name, defaultValue);

        private void SetBool(string name, bool value) => _storage.WriteBoolean(Prefix + name, value);

        private decimal GetDecimal(string name, decimal defaultValue)
        {
            string text = _storage.GetString(Prefix + name);
            // Missing (null) or unparsable text gives the default; NumberStyles.Number allows
            // thousands separators, so a stored 1,000 reads as 1000.
            return decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal value) ? value : defaultValue;
        }

        /// <summary>
        /// Written with the invariant culture, so the text reads back the same under any phone
        /// culture, e.g. 12.5 rather than a culture's 12,5.
        /// </summary>
        private void SetDecimal(string name, decimal value) => _storage.SetString(Prefix + name, value.ToString(CultureInfo.InvariantCulture));
    }
}
