/*
 * Formats a BBSP target's thirteen prices into display strings once, at construction, using the
 * symbol's DigitsInfo. It implements both the neutral and the long/short prices interfaces, so one
 * instance can back either details screen, each reading only its own subset. The values never
 * change afterwards, so no change notifications are raised.
 */
using Common.Domain.Symbols;
using Common.Domain.Trading.Signals.Bbsp;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Bbsp.Details.LongShort;

namespace Mobile.ViewModels.Chart.Targets.Bbsp
{
    /// <summary>
    /// The prices of a BBSP target in the symbol's digits; those its kind does not have are empty.
    /// </summary>
    public sealed class BbspTargetPricesViewModel : ViewModelBase, IBbspNeutralPricesViewModel, IBbspLongShortPricesViewModel
    {
        private readonly DigitsInfo _digits;

        public BbspTargetPricesViewModel(BbspTarget target, DigitsInfo digits)
        {
            _digits = digits;
            EntryPrice = Format(target.EntryPrice);
            TargetPrice = Format(target.TargetPrice);
            AlternativeTargetPrice = Format(target.AlternativeTargetPrice);
            MinTargetPrice = Format(target.MinTargetPrice);
            MaxTargetPrice = Format(target.MaxTargetPrice);
            PivotPrice = Format(target.PivotPrice);
            ConfirmationPrice = Format(target.ConfirmationPrice);
            // The first resist and support levels, Resist1 and Support1, map to the unnumbered
            // ResistPrice and SupportPrice properties.
            ResistPrice = Format(target.Resist1);
            Resist2Price = Format(target.Resist2);
            Resist3Price = Format(target.Resist3);
            SupportPrice = Format(target.Support1);
            Support2Price = Format(target.Support2);
            Support3Price = Format(target.Support3);
        }

        public string EntryPrice { get; }

        public string TargetPrice { get; }

        public string AlternativeTargetPrice { get; }

        public string MinTargetPrice { get; }

        public string MaxTargetPrice { get; }

        public string PivotPrice { get; }

        public string ConfirmationPrice { get; }

        public string ResistPrice { get; }

        public string Resist2Price { get; }

        public string Resist3Price { get; }

        public string SupportPrice { get; }

        public string Support2Price { get; }

        public string Support3Price { get; }

        /// <summary>
        /// A missing price gives null rather than an empty string. A present value is cast to
        /// decimal first, and that cast throws OverflowException for NaN, infinity or a magnitude
        /// beyond decimal's range.
        /// </summary>
        private string Format(double? price)
        {
            return price.HasValue ? _digits.FormatPrice((decimal)price.Value) : null;
        }
    }
}
