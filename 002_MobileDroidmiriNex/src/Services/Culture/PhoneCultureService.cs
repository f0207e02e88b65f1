using System.Globalization;
using Android.Views;
using Mobile.Droid.Infrastructure.Services.Culture;
using Mobile.Droid.miriNex.Infrastructure.App;

namespace Mobile.Droid.miriNex.Services.Culture
{
    /// <summary>
    /// Tells whether the main activity was laid out in the other text direction than a culture
    /// needs, so that it has to be recreated.
    /// </summary>
    public class PhoneCultureService : IPhoneCultureService
    {
        private readonly IMainThreadMainActivityProvider _mainActivityProvider;

        public PhoneCultureService(IMainThreadMainActivityProvider mainActivityProvider)
        {
            _mainActivityProvider = mainActivityProvider;
        }

        public bool CheckIfMainActivityHasDifferentLanguageDirectionInMainThread(string cultureName)
        {
            var mainActivity = _mainActivityProvider.MainActivity;
            if (mainActivity == null)
            {
                return false;
            }

            var isActivityRtl = mainActivity.Resources.Configuration.LayoutDirection == LayoutDirection.Rtl;
            var isCultureRtl = CultureInfo.GetCultureInfo(cultureName).TextInfo.IsRightToLeft;
            return isActivityRtl != isCultureRtl;
        }
    }
}
