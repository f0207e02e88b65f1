/*
 * Computes the bonus summary from the repository's transactions and the provider's realized
 * amount. Every figure is recomputed on each read, with nothing cached. A change in either source
 * makes every bound property refresh, and Dispose removes both handlers.
 */
using System;
using System.Globalization;
using System.Linq;
using Common.Domain.Bonuses;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.Bonuses
{
    /// <summary>
    /// Total bonus = bonus deposits less bonus withdrawals; converted = the bonus already realized;
    /// active = what is left; ratio = converted share of the total.
    /// </summary>
    [Export(typeof(IBonusesPageViewModel), InstanceKind.MultiInstance)]
    public class BonusesPageViewModel : ViewModelBase, IBonusesPageViewModel, IDisposable
    {
        private readonly IBonusTransactionRepository _repository;
        private readonly IRealizedBonusProvider _realizedBonusProvider;

        public BonusesPageViewModel(IBonusTransactionRepository repository, IRealizedBonusProvider realizedBonusProvider)
        {
            _repository = repository;
            _realizedBonusProvider = realizedBonusProvider;
            // Both sources share one handler, and these subscriptions are what Dispose undoes.
            _repository.Items.Changed += OnChanged;
            _realizedBonusProvider.RealizedBonusChanged += OnChanged;
        }

        /// <summary>
        /// Conversion transactions are left out. Deposits add their absolute value and every other
        /// type subtracts it, so deposits of 100 and 50 with a withdrawal of 30 give 120.
        /// </summary>
        private decimal Total => _repository.Items
            .Where(t => !t.IsConversion)
            .Sum(t => t.BonusType == BonusType.Deposit ? Math.Abs(t.Value) : -Math.Abs(t.Value));

        private decimal Realized => _realizedBonusProvider.CalculateRealizedBonus();

        public string TotalBonus => Format(Total);

        public string ActiveBonus => Format(Total - Realized);

        public string Converted => Format(Realized);

        /// <summary>
        /// A zero total shows "-" instead of dividing by zero. Realized 30 of a total of 120 gives
        /// 0.25, shown as 25.00% in the current culture.
        /// </summary>
        public string Ratio => Total == 0m ? "-" : (Realized / Total).ToString("0.00%", CultureInfo.CurrentCulture);

        public void Dispose()
        {
            _repository.Items.Changed -= OnChanged;
            _realizedBonusProvider.RealizedBonusChanged -= OnChanged;
        }

        private static string Format(decimal value)
        {
            return value.ToString("N2", CultureInfo.CurrentCulture);
        }

        private void OnChanged()
        {
            // An empty property name asks bindings to re-read every property, since all four
            // figures depend on both sources.
            RaisePropertyChanged(string.Empty);
        }
    }
}
