/*
 * Shows one part of the feed filter as a single group of named checkboxes and sends that part to
 * the server whenever the group reports a change. A subclass reads the switches from the current
 * filter and turns the group's switches back into a partial update request. The group is built
 * once, in the constructor, from the filter as it was at that moment. After a successful send the
 * filter repository is refreshed, and IsLoading follows the repository's loading state.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Blotter.Filter;
using Common.Domain.Blotter.Filter.Update;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.CheckBoxTree;

namespace Mobile.ViewModels.Apps.Blotter.Filter
{
    /// <summary>
    /// One part of the feed filter as one group of switches keyed by name; each change is sent to the
    /// server as that part of the filter.
    /// </summary>
    public abstract class BlotterFilterSettingsViewModelBase : ViewModelBase, IBlotterFilterSettingsViewModel
    {
        private readonly IBlotterFilterRepository _filterRepository;
        private readonly IBlotterFilterPartialUpdateService _updateService;
        private readonly BlotterFilterGroupViewModel _group;

        protected BlotterFilterSettingsViewModelBase(IBlotterFilterRepository filterRepository, IBlotterFilterPartialUpdateService updateService, string title)
        {
            _filterRepository = filterRepository;
            _updateService = updateService;
            // GetSwitches is called here, before the subclass constructor body runs, so an
            // override must not depend on the subclass's own fields; each switch's name serves as
            // both key and label.
            _group = new BlotterFilterGroupViewModel(title, GetSwitches(filterRepository.Filter)
                .Select(s => new BlotterFilterItemViewModel(s.Key, s.Key, s.Value))
                .ToList());
            _group.Changed += Send;
            _filterRepository.IsLoadingChanged += () => RaisePropertyChanged(nameof(IsLoading));
        }

        public abstract string AnalyticScreenId { get; }

        public ICheckBoxTreeGroupViewModel AllItemsGroupViewModel => _group;

        public bool IsLoading => _filterRepository.IsLoading;

        /// <summary>The switches of this part of the filter, by name, on or off.</summary>
        protected abstract IEnumerable<KeyValuePair<string, bool>> GetSwitches(IBlotterFilter filter);

        protected abstract PartialUpdateFilterRequest CreateRequest(IReadOnlyDictionary<string, bool> switches);

        /// <summary>
        /// Reads every switch of the group, not only the one that changed, so the request always
        /// carries the whole part; the group shows as updating for the time of the call.
        /// </summary>
        private async void Send()
        {
            Dictionary<string, bool> switches = _group.FilterItems.ToDictionary(i => (string)i.Key, i => i.IsChecked);
            _group.IsUpdating = true;
            bool sent = await _updateService.UpdateFilterAsync(CreateRequest(switches), PublicCancellationToken.None);
            _group.IsUpdating = false;
            // The repository is refreshed only when the update went through; a failed send leaves
            // the checkboxes as the user set them.
            if (sent)
            {
                _filterRepository.Refresh();
            }
        }
    }
}
