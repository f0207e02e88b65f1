/*
 * The heading shown above the copyings made through one broker. Its info command shows the
 * broker's name and plant status.
 */
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Dialogs;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Grouping
{
    /// <summary>
    /// The heading of the copyings made through one broker.
    /// </summary>
    public sealed class BrokerViewModel : ViewModelBase, IBrokerViewModel, IExpandableGroup
    {
        public BrokerViewModel(string name, string plantStatusTitle, IDialogService dialogService)
        {
            Name = name;
            PlantStatusTitle = plantStatusTitle;
            // Opens a message box with the broker name as title and the plant status title as
            // text. The result is ignored.
            InfoTooltipCommand = new MobileCommand(() => dialogService.ShowMessageBoxAsync(
                name, plantStatusTitle, MobileStrings.OK, PublicCancellationToken.None));
        }

        public string Name { get; }

        public string PlantStatusTitle { get; }

        public IMobileCommand InfoTooltipCommand { get; }
    }
}
