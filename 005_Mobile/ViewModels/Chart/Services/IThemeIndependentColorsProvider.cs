using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Chart.Services
{
    /// <summary>
    /// Profit and loss colours that stay the same in every theme.
    /// </summary>
    public interface IThemeIndependentColorsProvider
    {
        Color NegativeAccent { get; }

        Color PositiveAccent { get; }
    }
}
