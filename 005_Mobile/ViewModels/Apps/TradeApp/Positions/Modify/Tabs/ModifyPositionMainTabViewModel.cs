using System;
using System.ComponentModel;
using Common.Domain.Traders;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Orders.Modify.Position;
using Mobile.ViewModels.Symbols.Info;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    /// <summary>
    /// A new size (smaller closes part, larger adds) or the other side (reverse) lights the sticky
    /// button, which applies it (not while the size is empty); double and close act at once.
    /// </summary>
    public sealed class ModifyPositionMainTabViewModel : ViewModelBase, IModifyPositionMainTabViewModel, ITitleProvider
    {
        private readonly TradeSide _side;
        private readonly decimal _volume;
        private readonly SizeControlViewModel _size;
        private readonly MobileCommand _modifyCommand;
        private TradeSide _direction;

        public ModifyPositionMainTabViewModel(
            TradeSide side, decimal volume, IModifiedPositionViewModel position, ISymbolQuotesViewModel quotes,
            Action<decimal> changeVolume, Action reverse, Action @double, Action close)
        {
            _side = side;
            _direction = side;
            _volume = volume;
            PositionViewModel = position;
            SymbolInfoViewModel = quotes;
            _size = new SizeControlViewModel(
                new SizeValuesViewModel(volume, 1000m, 10000000m, 1000m, "Units", new[] { 1000m, 10000m, 100000m, 1000000m }),
                "Quantity",
                "Units");
            _size.SizeValuesViewModel.PropertyChanged += OnChanged;
            _modifyCommand = new MobileCommand(
                () =>
                {
                    if (_direction != _side)
                    {
                        reverse();
                    }
                    else
                    {
                        changeVolume(_size.SizeValuesViewModel.Value);
                    }
                },
                () => StickyButtonState == StickyButtonState.Selected);
            DoubleCommand = new MobileCommand(@double);
            ReverseCommand = new MobileCommand(reverse);
            CloseCommand = new MobileCommand(close);
        }

        public string Title => "Modify";

        public TradeSide Direction
        {
            get => _direction;
            set
            {
                if (SetProperty(ref _direction, value))
                {
                    OnChanged(this, null);
                }
            }
        }

        public Orders.Controls.LabelSize.ISizeViewModelWithDescription SizeViewModelWithDescription => _size;

        public IModifiedPositionViewModel PositionViewModel { get; }

        public ISymbolQuotesViewModel SymbolInfoViewModel { get; }

        public StickyButtonState StickyButtonState =>
            (_direction != _side || _size.SizeValuesViewModel.Value != _volume) && !_size.SizeValuesViewModel.Errors.HasErrors
                ? StickyButtonState.Selected
                : StickyButtonState.Normal;

        public string StickyButtonTitle => _direction != _side ? "Reverse position"
            : _size.SizeValuesViewModel.Value < _volume ? "Close part"
            : _size.SizeValuesViewModel.Value > _volume ? "Add to position"
            : "Modify position";

        public string StickyButtonSubtitle => _direction != _side
            ? $"{_direction} {_volume:#,0.##}"
            : $"{_side} {Math.Abs(_size.SizeValuesViewModel.Value - _volume):#,0.##}";

        public IMobileCommand ModifyCommand => _modifyCommand;

        public IMobileCommand DoubleCommand { get; }

        public IMobileCommand ReverseCommand { get; }

        public IMobileCommand CloseCommand { get; }

        private void OnChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(StickyButtonState));
            RaisePropertyChanged(nameof(StickyButtonTitle));
            RaisePropertyChanged(nameof(StickyButtonSubtitle));
            _modifyCommand.RaiseCanExecuteChanged();
        }
    }
}
