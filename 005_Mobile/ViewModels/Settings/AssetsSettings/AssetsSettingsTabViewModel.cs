/*
 * Lists a settings row for each asset class name the service reports; the rows are built once when
 * the tab is made, so names added later do not appear.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Services.AssetClass;

namespace Mobile.ViewModels.Settings.AssetsSettings
{
    [Export(InstanceKind.MultiInstance, typeof(AssetsSettingsTabViewModel))]
    public sealed class AssetsSettingsTabViewModel : ViewModelBase, ITabViewModel, ITitleProvider
    {
        public AssetsSettingsTabViewModel(IAssetClassSettingsService settings)
        {
            Assets = settings.AssetClasses.Select(name => new AssetClassSettingsViewModel(settings, name)).ToList();
        }

        public string Title => "Assets";

        public IReadOnlyList<AssetClassSettingsViewModel> Assets { get; }
    }
}
