using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using Common.Domain.Symbols;
using Common.Domain.Trading.Signals.Bbsp;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Targets.Bbsp.Levels;

namespace Mobile.ViewModels.Chart.Targets.Bbsp
{
    /// <summary>
    /// A BBSP target on the chart's main panel. A long or short one shows its entry (a buy or sell level, labelled with the
    /// pips to its target), its target and its pivot; with all levels shown also its min and max targets, its confirmation and
    /// its alternative target (on the other side). A neutral one shows its first resistance (a sell level) and support (a buy
    /// level), with all levels shown the second and third ones too, labelled with their pips from the middle of the first two.
    /// Tapping a level selects the target.
    /// </summary>
    public sealed class BbspTargetViewModel : ViewModelBase, IBbspTargetViewModel, IBbspTargetLevelsViewModel, IDisposable
    {
        private readonly IPanelContext _panelContext;
        private readonly IChartColorsViewModel _colorsViewModel;
        private readonly Action<BbspTargetViewModel> _select;

        public BbspTargetViewModel(BbspTarget target, DigitsInfo digits, IPanelContext panelContext, IChartColorsViewModel colorsViewModel,
                                   BbspTargetSettingsViewModel settings, Action<BbspTargetViewModel> select)
        {
            Target = target;
            Digits = digits;
            Settings = settings;
            _panelContext = panelContext;
            _colorsViewModel = colorsViewModel;
            _select = select;
            Settings.PropertyChanged += OnSettingsChanged;
            AddLevels();
        }

        public BbspTarget Target { get; }

        public DigitsInfo Digits { get; }

        public BbspTargetSettingsViewModel Settings { get; }

        public IBbspTargetLevelsViewModel MainThreadTradingCentralViewModel => this;

        public ObservableCollection<IBbspLevelViewModel> Levels { get; } = new ObservableCollection<IBbspLevelViewModel>();

        /// <summary>The distance from one price to another in the symbol's pips, signed, with one decimal.</summary>
        public string FormatPips(double from, double to)
        {
            return ((decimal)Math.Round((to - from) / (double)Digits.PipSize, 1)).ToString("+0.0;-0.0;0.0", CultureInfo.CurrentCulture);
        }

        public void Dispose()
        {
            Settings.PropertyChanged -= OnSettingsChanged;
        }

        private void OnSettingsChanged(object sender, PropertyChangedEventArgs e)
        {
            Levels.Clear();
            AddLevels();
        }

        private void AddLevels()
        {
            bool all = Settings.DisplayAllLevels;
            if (Target.Kind == BbspTargetKind.Neutral)
            {
                double middle = ((Target.Resist1 ?? 0) + (Target.Support1 ?? 0)) / 2;
                Add(BbspLevelType.Sell, "Resist", Target.Resist1, middle, true);
                Add(BbspLevelType.Sell, "Resist2", Target.Resist2, middle, all);
                Add(BbspLevelType.Sell, "Resist3", Target.Resist3, middle, all);
                Add(BbspLevelType.Buy, "Support", Target.Support1, middle, true);
                Add(BbspLevelType.Buy, "Support2", Target.Support2, middle, all);
                Add(BbspLevelType.Buy, "Support3", Target.Support3, middle, all);
                return;
            }

            bool isLong = Target.Kind == BbspTargetKind.Long;
            double entry = Target.EntryPrice ?? 0;
            if (Target.EntryPrice.HasValue)
            {
                Add(isLong ? BbspLevelType.Buy : BbspLevelType.Sell, "Entry", entry, FormatPips(entry, Target.TargetPrice ?? entry));
            }

            Add(BbspLevelType.BuyTarget, "Target", Target.TargetPrice, entry, true);
            Add(BbspLevelType.Present, "Pivot", Target.PivotPrice, entry, true);
            Add(BbspLevelType.BuyTarget, "Min target", Target.MinTargetPrice, entry, all);
            Add(BbspLevelType.BuyTarget, "Max target", Target.MaxTargetPrice, entry, all);
            Add(BbspLevelType.Present, "Confirmation", Target.ConfirmationPrice, entry, all);
            Add(isLong ? BbspLevelType.Sell : BbspLevelType.Buy, "Alternative target", Target.AlternativeTargetPrice, entry, all);
        }

        private void Add(BbspLevelType levelType, string title, double? price, double pipsFrom, bool isShown)
        {
            if (isShown && price.HasValue)
            {
                Add(levelType, title, price.Value, FormatPips(pipsFrom, price.Value));
            }
        }

        private void Add(BbspLevelType levelType, string title, double price, string pips)
        {
            Levels.Add(new BbspLevelViewModel(levelType, title, price, pips, _panelContext, _colorsViewModel, () => _select(this)));
        }
    }
}
