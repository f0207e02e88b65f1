using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base.Tabs;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// The caption of a history tab's result line: the net result of the deals shown on the account's tab
    /// (its total comes on its own line), the realized result on a symbol's tab.
    /// </summary>
    public sealed class ScreenTypeToRealizedTotalPLCaptionTextConverter : ValueConverter<TabsViewType, string>
    {
        public static readonly ScreenTypeToRealizedTotalPLCaptionTextConverter Instance = new ScreenTypeToRealizedTotalPLCaptionTextConverter();

        protected override string TypedConvert(TabsViewType value, object parameter)
        {
            return value == TabsViewType.Total ? MobileStrings.NetPL : MobileStrings.RealizedPL;
        }
    }
}
