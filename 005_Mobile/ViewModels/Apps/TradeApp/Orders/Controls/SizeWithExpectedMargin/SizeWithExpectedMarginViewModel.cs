/*
 * Keeps a volume line and a margin line in step with the size control and the chosen side. The
 * constructor subscribes to size changes and runs Update once, so both lines are filled from the
 * start. SetTradeSide, each size change and any outside call run Update again, which reads the
 * side's price and shows a margin only when both the price and the margin are known.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Common.Domain.Traders;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Controls.SizeControl;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin
{
    /// <summary>
    /// Lots times the lot size give the volume; the volume at the side's price gives the margin it
    /// takes on the account.
    /// </summary>
    public sealed class SizeWithExpectedMarginViewModel : ViewModelBase, ISizeWithExpectedMarginViewModel
    {
        private readonly SizeControlViewModel _size;
        private readonly decimal _lotSize;
        /// <summary>
        /// Takes the volume in units first and the price second, as Update calls it.
        /// </summary>
        private readonly Func<decimal, decimal, decimal?> _marginOf;
        private readonly Func<TradeSide, decimal?> _price;
        private readonly Mobile.ViewModels.Controls.SizeControl.ValueViewModel<string> _volume = new Mobile.ViewModels.Controls.SizeControl.ValueViewModel<string>(string.Empty);
        private readonly Mobile.ViewModels.Controls.SizeControl.ValueViewModel<string> _margin = new Mobile.ViewModels.Controls.SizeControl.ValueViewModel<string>(null);
        private TradeSide _tradeSide;

        /// <param name="marginOf">The margin of a volume at a price on the account, or null while unknown.</param>
        public SizeWithExpectedMarginViewModel(SizeControlViewModel size, decimal lotSize, Func<decimal, decimal, decimal?> marginOf, Func<TradeSide, decimal?> price)
        {
            _size = size;
            _lotSize = lotSize;
            _marginOf = marginOf;
            _price = price;
            // Any property change of the size values recomputes both lines, whichever property it
            // was.
            _size.SizeValuesViewModel.PropertyChanged += OnSizeChanged;
            Update();
        }

        public LabelSize.ISizeViewModelWithDescription SizeViewModelWithDescription => _size;

        /// <summary>
        /// With a size of 2 lots and a lot size of 1000, the volume is 2000 units.
        /// </summary>
        public decimal VolumeValue => _size.SizeValuesViewModel.Value * _lotSize;

        public IValueViewModel<string> TradeSideAwareExpectedMarginDescription => _margin;

        public bool IsExpectedMarginVisible => _margin.Value != null;

        public IValueViewModel<string> Volume => _volume;

        /// <summary>
        /// With a lot size of 1, the volume equals the size, so the line is hidden.
        /// </summary>
        public bool IsVolumeVisible => _lotSize != 1m;

        public void SetTradeSide(TradeSide tradeSide)
        {
            _tradeSide = tradeSide;
            Update();
        }

        private void OnSizeChanged(object sender, PropertyChangedEventArgs e)
        {
            Update();
        }

        /// <summary>
        /// The volume and the margin follow the size, the side and the price.
        /// </summary>
        public void Update()
        {
            _volume.Value = VolumeValue.ToString("#,0.##", CultureInfo.CurrentCulture) + " units";
            decimal? price = _price(_tradeSide);
            // An unknown price skips the margin call, and the margin line becomes null.
            decimal? margin = price.HasValue ? _marginOf(VolumeValue, price.Value) : null;
            _margin.Value = margin.HasValue
                ? $"Margin for {_tradeSide}: {margin.Value.ToString("#,0.00", CultureInfo.CurrentCulture)}"
                : null;
            // IsExpectedMarginVisible is computed from the margin text, so bound views need this
            // notice after each update.
            RaisePropertyChanged(nameof(IsExpectedMarginVisible));
        }
    }
}
