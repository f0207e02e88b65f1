/*
 * Pairs line parameters with a line style, both fixed at construction; MovingAverageLineViewModel
 * builds a new one whenever its indicator changes instead of altering an existing one.
 */
using Common.Domain.Chart;

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
    /// <summary>
    /// The look of one indicator line.
    /// </summary>
    public sealed class IndicatorLine
    {
        public IndicatorLine(LineParameters lineParameters, IndicatorLineStyle style)
        {
            LineParameters = lineParameters;
            Style = style;
        }

        public LineParameters LineParameters { get; }

        public IndicatorLineStyle Style { get; }
    }
}
