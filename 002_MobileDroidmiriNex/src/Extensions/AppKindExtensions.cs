/*
 * Maps application kinds to menu item resource ids and back, using two dictionaries filled once in
 * the static constructor. Lookup by kind has no fallback, while lookup by id logs and falls back
 * to Manual when the id is unknown.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Services.App;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class AppKindExtensions
    {
        private static readonly Dictionary<AppKind, int> _kindToIdMap;
        private static readonly Dictionary<int, AppKind> _idToKindMap;
        private static readonly ILogger _logger;

        static AppKindExtensions()
        {
            _logger = LoggerFactory.GetClassLogger(nameof(AppKindExtensions));
            // The static constructor runs on the first access to any member, so this assertion
            // checks whichever thread first touches the class.
            ThreadAssert.IsUI();

            _kindToIdMap = new Dictionary<AppKind, int>
            {
                { AppKind.Manual, Resource.Id.tradeApp },
                { AppKind.Copy, Resource.Id.copyApp },
                { AppKind.Blotter, Resource.Id.blotterApp },
                { AppKind.FundsManagement, Resource.Id.fundsManagementApp },
                { AppKind.Chat, Resource.Id.chatApp },
                { AppKind.Dynamic, Resource.Id.menu_item_dynamic_trading },
                { AppKind.Panel, Resource.Id.menu_item_panel_trading },
                { AppKind.SmartTrading, Resource.Id.menu_item_smart_trading },
                { AppKind.Rpa, Resource.Id.menu_item_russian_portfolio_advisor },
            };

            // Reverse map built by swapping keys and values; ToDictionary throws if two kinds
            // share a resource id.
            _idToKindMap = _kindToIdMap.ToDictionary(kvp => kvp.Value, kvp => kvp.Key);
        }

        public static int ToMenuItemId(this AppKind appKind)
        {
            // Throws KeyNotFoundException for any kind not listed in the table above.
            return _kindToIdMap[appKind];
        }

        public static AppKind MenuItemIdToAppKind(this int menuItemId)
        {
            ThreadAssert.IsUI();

            if (_idToKindMap.TryGetValue(menuItemId, out var appKind))
            {
                return appKind;
            }

            _logger.Info($"Can not find value {appKind}.");
            _logger.DevError("Can not find value. Return default app");
            return AppKind.Manual;
        }
    }
}
