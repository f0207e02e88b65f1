using Common.Domain.Symbols;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree
{
    /// <summary>
    /// A symbol of the picker; tapping the row or its check box marks it for the watchlist.
    /// </summary>
    public sealed class LightSymbolViewModel : ViewModelBase, ILightSymbolViewModel, IIncludableSymbolViewModel
    {
        private bool _isIncluded;

        public LightSymbolViewModel(ISymbol symbol, bool isIncluded)
        {
            Name = symbol.Name;
            Description = symbol.Description;
            WasIncluded = isIncluded;
            _isIncluded = isIncluded;
            ToggleIsIncludedCommand = new MobileCommand(() => IsIncluded = !IsIncluded);
        }

        public string Name { get; }

        public string Description { get; }

        /// <summary>Whether the symbol was in the watchlist when the picker opened.</summary>
        public bool WasIncluded { get; }

        public bool IsIncluded
        {
            get => _isIncluded;
            set => SetProperty(ref _isIncluded, value);
        }

        public IMobileCommand ToggleIsIncludedCommand { get; }

        public IMobileCommand SelectCommand => ToggleIsIncludedCommand;

        public IIncludableSymbolViewModel IncludableSymbolViewModel => this;
    }
}
