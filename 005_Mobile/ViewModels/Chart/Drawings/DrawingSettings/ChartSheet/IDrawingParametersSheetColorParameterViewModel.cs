/*
 * Sheet parameter contract that adds the colour to show.
 */
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    public interface IDrawingParametersSheetColorParameterViewModel : IDrawingParametersSheetParameterViewModel
    {
        Color Color { get; }
    }
}
