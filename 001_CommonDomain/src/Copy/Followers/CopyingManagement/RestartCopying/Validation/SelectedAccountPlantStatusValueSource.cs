/*
 * Supplies the selected account's plant status as a value source: Member whenever any account is
 * selected, null otherwise. Invalidated fires on every selection change so that readers fetch
 * Value again.
 */
using System;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.PlantStatuses;
using Core.Container.Attributes;

namespace Common.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation
{
    /// <summary>
    /// The user's accounts are all held by the app's broker, a full member of copy trading; null while no
    /// account is selected.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(ISelectedAccountPlantStatusValueSource))]
    public sealed class SelectedAccountPlantStatusValueSource : ISelectedAccountPlantStatusValueSource
    {
        private readonly ISelectedAccountProvider _selectedAccountProvider;

        public SelectedAccountPlantStatusValueSource(ISelectedAccountProvider selectedAccountProvider)
        {
            _selectedAccountProvider = selectedAccountProvider;
            // Each consumer gets its own instance, which stays subscribed until Dispose detaches
            // it.
            _selectedAccountProvider.SelectedAccountChanged += OnSelectedAccountChanged;
        }

        public event Action Invalidated;

        public PlantStatus? Value => _selectedAccountProvider.SelectedAccount == null ? (PlantStatus?)null : PlantStatus.Member;

        public void Dispose()
        {
            _selectedAccountProvider.SelectedAccountChanged -= OnSelectedAccountChanged;
        }

        private void OnSelectedAccountChanged()
        {
            Invalidated?.Invoke();
        }
    }
}
