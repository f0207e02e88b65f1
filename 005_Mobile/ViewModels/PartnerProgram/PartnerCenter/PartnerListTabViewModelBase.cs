/*
 * Loads one list for a partner center tab as soon as the tab is constructed. It uses
 * PartnerProgramService.GetListAsync with the request and list names the subclass passes in. Items
 * stays empty until the load finishes, and then OnItemsChanged lets the subclass raise its list
 * properties.
 */
using System;
using System.Collections.Generic;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter
{
    /// <summary>
    /// A partner center tab that shows one list read from the server when the tab is made.
    /// </summary>
    public abstract class PartnerListTabViewModelBase<TItem> : ViewModelBase, INavigatableViewModel, ITabViewModel, ITitleProvider
    {
        private static readonly ILogger Logger = LoggerFactory.GetClassLogger("PartnerCenter");

        /// <summary>
        /// Starts empty, so Items is never null before the load or after a failed one.
        /// </summary>
        private IReadOnlyList<TItem> _items = Array.Empty<TItem>();

        protected PartnerListTabViewModelBase(PartnerProgramService partnerProgramService, string requestType, string listName)
        {
            Load(partnerProgramService, requestType, listName);
        }

        public abstract string AnalyticScreenId { get; }

        public abstract string Title { get; }

        protected IReadOnlyList<TItem> Items => _items;

        /// <summary>Raises the change of the list properties of the tab.</summary>
        protected abstract void OnItemsChanged();

        /// <summary>
        /// This is async void, so the constructor returns at the first await without waiting. A
        /// failure is caught here, logged as a warning, and leaves Items empty.
        /// </summary>
        private async void Load(PartnerProgramService partnerProgramService, string requestType, string listName)
        {
            try
            {
                _items = await partnerProgramService.GetListAsync<TItem>(requestType, listName);
                OnItemsChanged();
            }
            catch (Exception exception)
            {
                Logger.Warn(exception, $"{requestType} failed");
            }
        }
    }
}
