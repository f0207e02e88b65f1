/*
 * One recently used indicator name in the sheet; its Add command passes that name to the sheet's
 * callback.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.IndicatorList.Menu
{
    public sealed class ChartIndicatorSheetItemViewModel : ViewModelBase, IChartIndicatorSheetItemViewModel
    {
        public ChartIndicatorSheetItemViewModel(string name, Action<string> add)
        {
            Name = name;
            Add = new MobileCommand(() => add(name));
        }

        public string Name { get; }

        public IMobileCommand Add { get; }
    }
}
