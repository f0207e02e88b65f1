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
    /// Lots times the lot size give the volume; the volume at the side's price divided by the
    /// leverage gives the margin.
    /// </summary>
    public sealed class SizeWithExpectedMarginViewModel : ViewModelBase, ISizeWithExpectedMarginViewModel
    {
        private readonly SizeControlViewModel _size;
        private readonly decimal _lotSize;
        private readonly decimal _leverage;
        private readonly Func<TradeSide, decimal?> _price;
        private readonly Mobile.ViewModels.Controls.SizeControl.ValueViewModel<string> _volume = new Mobile.ViewModels.Controls.SizeControl.ValueViewModel<string>(string.Empty);
        private readonly Mobile.ViewModels.Controls.SizeControl.ValueViewModel<string> _margin = new Mobile.ViewModels.Controls.SizeControl.ValueViewModel<string>(null);
        private TradeSide _tradeSide;

        public SizeWithExpectedMarginViewModel(SizeControlViewModel size, decimal lotSize, decimal leverage, Func<TradeSide, decimal?> price)
        {
            _size = size;
            _lotSize = lotSize;
            _leverage = leverage;
            _price = price;
            _size.SizeValuesViewModel.PropertyChanged += OnSizeChanged;
            Update();
        }

        public LabelSize.ISizeViewModelWithDescription SizeViewModelWithDescription => _size;

        public decimal VolumeValue => _size.SizeValuesViewModel.Value * _lotSize;

        public IValueViewModel<string> TradeSideAwareExpectedMarginDescription => _margin;

        public bool IsExpectedMarginVisible => _margin.Value != null;

        public IValueViewModel<string> Volume => _volume;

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

        private void Update()
        {
            _volume.Value = VolumeValue.ToString("#,0.##", CultureInfo.CurrentCulture) + " units";
            decimal? price = _price(_tradeSide);
            _margin.Value = price.HasValue && _leverage > 0
                ? $"Margin for {_tradeSide}: {(VolumeValue * price.Value / _leverage).ToString("#,0.00", CultureInfo.CurrentCulture)}"
                : null;
            RaisePropertyChanged(nameof(IsExpectedMarginVisible));
        }
    }
}
