/*
 * The price alert panel's contract: the edit button's selected state and background colour, which
 * change while the edit sheet is open, and the edit, duplicate and remove commands.
 */
using System.ComponentModel;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Chart.Colors;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    public interface IChartPriceAlertsToolsPanelViewModel : IMainThreadChartColorsViewModelProvider, INotifyPropertyChanged
    {
        bool IsEditButtonSelected { get; }

        Color EditButtonBackgroundColor { get; }

        IMobileCommand EditCommand { get; }

        IMobileCommand DuplicateCommand { get; }

        IMobileCommand RemoveCommand { get; }
    }
}
