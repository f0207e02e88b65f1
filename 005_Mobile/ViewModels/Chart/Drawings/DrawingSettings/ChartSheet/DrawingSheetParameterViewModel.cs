using System;
using System.Collections.Generic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    /// <summary>
    /// A button of a drawing's sheet: its icon shows the drawing's setting now, a tap selects it (or, selected, lets it go)
    /// and the sheet then shows the setting rows it holds.
    /// </summary>
    public class DrawingSheetParameterViewModel : ViewModelBase, IDrawingParametersSheetParameterViewModel
    {
        private readonly Func<SheetDrawingParameterIcon> _icon;
        private bool _isSelected;

        public DrawingSheetParameterViewModel(IChartColorsViewModel colors, Func<SheetDrawingParameterIcon> icon, IEnumerable<object> containedParameters,
                                              Action<DrawingSheetParameterViewModel> tap)
        {
            MainThreadChartColorsViewModel = colors;
            _icon = icon;
            ContainedParameters = containedParameters;
            TapCommand = new MobileCommand(() => tap(this));
        }

        public IChartColorsViewModel MainThreadChartColorsViewModel { get; }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public SheetDrawingParameterIcon Icon => _icon();

        public bool IsGroupStarter => false;

        public IMobileCommand TapCommand { get; }

        public IEnumerable<object> ContainedParameters { get; }

        /// <summary>Shows the drawing's settings as they are now.</summary>
        public virtual void Refresh()
        {
            RaisePropertyChanged(nameof(Icon));
        }
    }
}
