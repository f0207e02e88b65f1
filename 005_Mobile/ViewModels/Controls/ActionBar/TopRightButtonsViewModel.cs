/*
 * Mirrors the toolbar items of the screen or tab on top into a collection the view binds to. Each
 * change of the top view model clears the collection and refills it from that view model. The
 * collection is empty until the first change, and Dispose only unsubscribes.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Controls.ActionBar
{
    /// <summary>
    /// Each time another screen or tab is shown (on the UI thread), takes the toolbar buttons of the screen or tab on top.
    /// </summary>
    [Export(typeof(ITopRightButtonsViewModel), InstanceKind.MultiInstance)]
    public class TopRightButtonsViewModel : ITopRightButtonsViewModel, IDisposable
    {
        private readonly UIThreadCollection<IToolbarItemViewModel> _items = new UIThreadCollection<IToolbarItemViewModel>();
        private readonly ITopViewModelService _topViewModelService;

        public TopRightButtonsViewModel(ITopViewModelService topViewModelService)
        {
            _topViewModelService = topViewModelService;
            _topViewModelService.CurrentTabViewModelChanged += OnCurrentTabViewModelChangedInUIThread;
        }

        public IUIThreadCollection<IToolbarItemViewModel> TabToolbarItemViewModelUIThreadCollection => _items;

        public void Dispose()
        {
            _topViewModelService.CurrentTabViewModelChanged -= OnCurrentTabViewModelChangedInUIThread;
        }

        private void OnCurrentTabViewModelChangedInUIThread()
        {
            // A top view model that offers no toolbar items, or a null one, gives an empty list.
            // The bar then ends up empty rather than keeping the previous screen's buttons.
            IReadOnlyList<IToolbarItemViewModel> items = (_topViewModelService.CurrentTabViewModel as ITabToolbarItemsProvider)?.ToolbarItems
                ?? Array.Empty<IToolbarItemViewModel>();
            _items.Clear();
            foreach (IToolbarItemViewModel item in items)
            {
                _items.Add(item);
            }
        }
    }
}
