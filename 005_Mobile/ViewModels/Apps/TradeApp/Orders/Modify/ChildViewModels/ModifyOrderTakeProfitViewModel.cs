/*
 * Take profit control for the modify order screen, built on the shared protection control with
 * false as its first argument. It mirrors its pips value into a bindable distance on every
 * property change the control raises.
 */
using System;
using Common.Domain.Symbols;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Controls.Protections;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels
{
    public sealed class ModifyOrderTakeProfitViewModel : SymbolProtectionViewModel, IModifyOrderTakeProfitViewModel
    {
        private readonly Mobile.ViewModels.Controls.SizeControl.ValueViewModel<decimal> _distance =
            new Mobile.ViewModels.Controls.SizeControl.ValueViewModel<decimal>(0m);

        public ModifyOrderTakeProfitViewModel(DigitsInfo digitsInfo, decimal pipsDefaultValue, Func<decimal?> entryPrice, Func<decimal> volume, Func<decimal?> balance,
            Func<decimal, decimal?> inDepositCurrency)
            : base(false, digitsInfo, pipsDefaultValue, entryPrice, volume, balance, inDepositCurrency)
        {
            // Seeds the distance, which would otherwise read 0 until the first change is raised.
            _distance.Value = PipsValue;
            PropertyChanged += (sender, args) => _distance.Value = PipsValue;
        }

        public IValueViewModel<decimal> EstimatedDistanceViewModel => _distance;
    }
}
