using System;
using System.Globalization;
using Common.Domain.Trading.Signals.Bbsp;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;
using Mobile.ViewModels.Services.Time;

namespace Mobile.ViewModels.Chart.Targets.Bbsp
{
    /// <summary>
    /// The head of a BBSP target: its term, its symbol (with the target price of a long or short one) and when it was made.
    /// </summary>
    public sealed class BbspTargetHeaderViewModel : ViewModelBase, IBbspTargetHeaderViewModel
    {
        public BbspTargetHeaderViewModel(BbspTarget target, string targetPrice, Action showDetails)
        {
            ChartType = target.Term;
            SymbolTitle = targetPrice == null ? target.SymbolName : $"{target.SymbolName} {targetPrice}";
            DateTimeString = target.CreatedAt.ToUserTime().ToString("HH:mm dd.MM.yyyy", CultureInfo.CurrentCulture);
            ShowDetailsCommand = new MobileCommand(showDetails);
        }

        public string ChartType { get; }

        public string SymbolTitle { get; }

        public string DateTimeString { get; }

        public IMobileCommand ShowDetailsCommand { get; }
    }
}
