using System.Collections.Generic;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Services.QuickTrade;

namespace Mobile.ViewModels.Settings.QuickTrade
{
    /// <summary>
    /// The quick trade tab of the settings: quick trade on or off (never for limited risk accounts), its mode,
    /// and the protection quick trades get.
    /// </summary>
    public interface IQuickTradeSettingsTabViewModel : ITabViewModel
    {
        bool IsQuickTradeModeEnabled { get; set; }

        bool IsQuickTradeModeAllowed { get; }

        IStopLossViewModel StopLossViewModel { get; }

        IProtectionViewModel TakeProfitViewModel { get; }

        string ModeDescription { get; }

        string AgreementHeader { get; }

        string BrokerName { get; }

        IReadOnlyList<IListOptionViewModelWithValue<QuickTradeMode>> ModeOptions { get; }

        IListOptionViewModelWithValue<QuickTradeMode> SelectedMode { get; set; }
    }
}
