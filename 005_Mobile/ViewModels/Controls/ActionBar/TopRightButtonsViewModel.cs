using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Controls.ActionBar
{
    /// <summary>
    /// Each time a screen is shown (on the UI thread), takes the toolbar buttons of the screen on top.
    /// </summary>
    [Export(typeof(ITopRightButtonsViewModel), InstanceKind.MultiInstance)]
    public class TopRightButtonsViewModel : ITopRightButtonsViewModel, IDisposable
    {
        private readonly UIThreadCollection<IToolbarItemViewModel> _items = new UIThreadCollection<IToolbarItemViewModel>();
        private readonly ITopViewModelService _topViewModelService;
        private readonly IUIThreadViewShownEventSource _viewShownEventSource;

        public TopRightButtonsViewModel(ITopViewModelService topViewModelService, IUIThreadViewShownEventSource viewShownEventSource)
        {
            _topViewModelService = topViewModelService;
            _viewShownEventSource = viewShownEventSource;
            _viewShownEventSource.ViewShown += OnViewShownInUIThread;
        }

        public IUIThreadCollection<IToolbarItemViewModel> TabToolbarItemViewModelUIThreadCollection => _items;

        public void Dispose()
        {
            _viewShownEventSource.ViewShown -= OnViewShownInUIThread;
        }

        private void OnViewShownInUIThread()
        {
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
