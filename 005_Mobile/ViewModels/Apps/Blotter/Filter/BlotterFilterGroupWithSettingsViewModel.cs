using System.Collections.Generic;
using Mobile.ViewModels.Controls.CheckBoxTree;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Filter
{
    /// <summary>
    /// A group of filter switches whose finer switches (the topics of broker messages, say) are set on a screen of
    /// their own, opened by its settings button while there are any.
    /// </summary>
    public sealed class BlotterFilterGroupWithSettingsViewModel : BlotterFilterGroupViewModel, ICheckBoxTreeGroupWithSettingsViewModel
    {
        public BlotterFilterGroupWithSettingsViewModel(string title, IReadOnlyList<BlotterFilterItemViewModel> items, bool settingsVisible,
            IMobileCommand openSettingsCommand)
            : base(title, items)
        {
            SettingsVisible = settingsVisible;
            OpenSettingsCommand = openSettingsCommand;
        }

        public bool SettingsVisible { get; }

        public IMobileCommand OpenSettingsCommand { get; }
    }
}
