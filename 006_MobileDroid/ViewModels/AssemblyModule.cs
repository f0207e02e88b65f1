/*
 * RegisterServices adds four registrations to the container builder: the progress, text sharing
 * and color selection services as single instances, and the chat attachment picker per dependency.
 */
using Core.Container.Build;
using Core.Container.Modules;
using Mobile.Droid.ViewModels.Apps.ChatApp.Attachments;
using Mobile.Droid.ViewModels.Main.Progress;
using Mobile.Droid.ViewModels.TestTools.Sharing;
using Mobile.Droid.ViewModels.ViewModels.ColorPicker;
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Mobile.ViewModels.Dialogs.ColorPicker;
using Mobile.ViewModels.TestTools.Sharing;

namespace Mobile.Droid.ViewModels
{
    /// <summary>
    /// Main-container view models and view services of the shared Android layer.
    /// </summary>
    public class AssemblyModule : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            // One NavigationProgressViewModel is shared by everything resolving
            // INavigationProgressViewModel.
            builder.RegisterSingleInstance<NavigationProgressViewModel, INavigationProgressViewModel>();
            // Every resolve gets a new picker, and AsSelf lets it be resolved by its concrete type
            // too.
            builder.RegisterInstancePerDependency<DroidChatAttachmentSourcePickerViewModel, IChatAttachmentSourcePickerViewModel>().AsSelf();
            builder.RegisterSingleInstance<DroidTextSharingService, ITextSharingService>();
            builder.RegisterSingleInstance<ColorSelectionService, IColorSelectionService>();
        }
    }
}
