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
    /// button, which applies it (not while the size is empty); double and close act at once. The size is
    /// weighed against the position's volume as it is now, and shows it again after a change.
    /// </summary>
    public sealed class ModifyPositionMainTabViewModel : ViewModelBase, IModifyPositionMainTabViewModel, ITitleProvider
    {
        private readonly TradeSide _side;
        private readonly Func<decimal> _volume;
        private readonly SizeControlViewModel _size;
        private readonly decimal _sizeUnit;
        private readonly Func<decimal, string> _formatVolume;
        private readonly MobileCommand _modifyCommand;
        private TradeSide _direction;

        /// <param name="volume">The position's volume now.</param>
        /// <param name="sizeUnit">The units one of the size's values stands for.</param>
        /// <param name="formatVolume">A volume as the size shows it (in lots or units).</param>
        public ModifyPositionMainTabViewModel(
            TradeSide side, Func<decimal> volume, IModifiedPositionViewModel position, ISymbolQuotesViewModel quotes, SizeControlViewModel size,
            decimal sizeUnit, Func<decimal, string> formatVolume, Action<decimal> changeVolume, Action reverse, Action @double, Action close)
        {
            _side = side;
            _direction = side;
            _volume = volume;
            PositionViewModel = position;
            SymbolInfoViewModel = quotes;
            _size = size;
            _sizeUnit = sizeUnit;
            _formatVolume = formatVolume;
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
                        changeVolume(Volume);
                        FollowVolume();
                    }
                },
                () => StickyButtonState == StickyButtonState.Selected);
            DoubleCommand = new MobileCommand(() =>
            {
                @double();
                FollowVolume();
            });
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
            (_direction != _side || Volume != _volume()) && !_size.SizeValuesViewModel.Errors.HasErrors
                ? StickyButtonState.Selected
                : StickyButtonState.Normal;

        public string StickyButtonTitle => _direction != _side ? "Reverse position"
            : Volume < _volume() ? "Close part"
            : Volume > _volume() ? "Add to position"
            : "Modify position";

        public string StickyButtonSubtitle => _direction != _side
            ? $"{_direction} {_formatVolume(_volume())}"
            : $"{_side} {_formatVolume(Math.Abs(Volume - _volume()))}";

        public IMobileCommand ModifyCommand => _modifyCommand;

        public IMobileCommand DoubleCommand { get; }

        public IMobileCommand ReverseCommand { get; }

        public IMobileCommand CloseCommand { get; }

        /// <summary>The volume the size stands for.</summary>
        private decimal Volume => _size.SizeValuesViewModel.Value * _sizeUnit;

        /// <summary>
        /// The size shows the position's volume again once a change was applied (a netting account's position grows when doubled).
        /// </summary>
        private void FollowVolume()
        {
            _size.SizeValuesViewModel.Value = _volume() / _sizeUnit;
        }

        private void OnChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(StickyButtonState));
            RaisePropertyChanged(nameof(StickyButtonTitle));
            RaisePropertyChanged(nameof(StickyButtonSubtitle));
            _modifyCommand.RaiseCanExecuteChanged();
        }
    }
}
