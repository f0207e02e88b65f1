/*
 * Sheet parameter that also shows a colour. The colour is not stored: the delegate is called on
 * every read of Color. Bindings therefore see a new colour only after Refresh, which runs the base
 * refresh and then raises Color.
 */
using System;
using System.Collections.Generic;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    /// <summary>
    /// The colour button of a drawing's sheet, tinted with the drawing's colour.
    /// </summary>
    public sealed class DrawingSheetColorParameterViewModel : DrawingSheetParameterViewModel, IDrawingParametersSheetColorParameterViewModel
    {
        private readonly Func<Color> _color;

        public DrawingSheetColorParameterViewModel(IChartColorsViewModel colors, Func<Color> color, Func<SheetDrawingParameterIcon> icon,
                                                   IEnumerable<object> containedParameters, Action<DrawingSheetParameterViewModel> tap)
            : base(colors, icon, containedParameters, tap)
        {
            _color = color;
        }

        /// <summary>
        /// Reads the current colour each time, so it reflects the source even between Refresh
        /// calls.
        /// </summary>
        public Color Color => _color();

        public override void Refresh()
        {
            base.Refresh();
            RaisePropertyChanged(nameof(Color));
        }
    }
}
