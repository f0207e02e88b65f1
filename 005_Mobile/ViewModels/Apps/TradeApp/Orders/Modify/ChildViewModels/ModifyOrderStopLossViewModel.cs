/*
 * Stop loss control for the modify order screen that mirrors its pips value into a bindable
 * distance. The copy is made once at construction, then again on every property change the control
 * raises, whichever property it is.
 */
using System;
using Common.Domain.Symbols;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Controls.Protections;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels
{
    public sealed class ModifyOrderStopLossViewModel : SymbolStopLossViewModel, IModifyOrderStopLossViewModel
    {
        private readonly Mobile.ViewModels.Controls.SizeControl.ValueViewModel<decimal> _distance =
            new Mobile.ViewModels.Controls.SizeControl.ValueViewModel<decimal>(0m);

        public ModifyOrderStopLossViewModel(DigitsInfo digitsInfo, decimal pipsDefaultValue, Func<decimal?> entryPrice, Func<decimal> volume, Func<decimal?> balance,
            Func<decimal, decimal?> inDepositCurrency)
            : base(digitsInfo, pipsDefaultValue, entryPrice, volume, balance, inDepositCurrency)
        {
            // Seeds the distance, which would otherwise read 0 until the first change is raised.
            _distance.Value = PipsValue;
            PropertyChanged += (sender, args) => _distance.Value = PipsValue;
        }

        public IValueViewModel<decimal> EstimatedDistanceViewModel => _distance;
    }
}
