/*
 * Chooses an underline color from the chart color configuration, based on a selection flag, as an
 * MvvmCross value combiner.
 */
using Mobile.ViewModels.Chart.Colors;
using MvvmCross.Binding.Combiners;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Drawings
{
    internal sealed class UnderlineColorCombiner : MvxValueCombiner<bool, IChartColorConfiguration, Core.Framework.Extension.System.Color>
    {
        private static UnderlineColorCombiner _instance;
        /// <summary>
        /// The instance is created on first access and reused after that.
        /// </summary>
        public static UnderlineColorCombiner Instance => _instance ?? (_instance = new UnderlineColorCombiner());
        
        /// <summary>
        /// A selected item gets SheetPanelBackground and an unselected one gets SheetPanelDivider.
        /// </summary>
        protected override Core.Framework.Extension.System.Color Convert(bool isSelected, IChartColorConfiguration configuration)
        {
            var result = isSelected
                ? configuration.SheetPanelBackground
                : configuration.SheetPanelDivider;
            return result;
        }
    }
}
