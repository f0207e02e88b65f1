using Common.Domain.Localization;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.Localization
{
    /// <summary>
    /// Calls <see cref="OnCurrentCultureChanged"/> whenever the app language changes.
    /// </summary>
    public abstract class LanguageSwitchBaseHandler : ILanguageSwitchHandler
    {
        protected LanguageSwitchBaseHandler(ICurrentCultureService currentCultureService, ITopViewModelService topViewModelService)
        {
            TopViewModelService = topViewModelService;
            currentCultureService.CurrentCultureChanged += OnCurrentCultureChanged;
        }

        /// <summary>The screen shown when the language changed, for platforms that refresh only it.</summary>
        protected ITopViewModelService TopViewModelService { get; }

        public abstract void OnCurrentCultureChanged();
    }
}
