/*
 * Hosts both Solsato forms on one screen and tracks which one is visible; each child's link
 * command only flips IsLoginView, so no navigation happens between them. Both children share the
 * same services object, and the sign-up form's default phone code comes from the device's current
 * region when the screen is built.
 */
using System.Globalization;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.CId.Solsato
{
    /// <summary>
    /// The Solsato sign-in screen: one log-in form and one sign-up form, and which of them shows.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(SolsatoAuthenticationViewModel))]
    public class SolsatoAuthenticationViewModel : ViewModelBase, INavigatableViewModel
    {
        private bool _isLoginView = true;

        public SolsatoAuthenticationViewModel(CIdAuthenticationServices services)
        {
            SolsatoCIdLoginViewModel = new SolsatoCIdLoginViewModel(services, () => IsLoginView = false);
            SolsatoCIdCreateAccountViewModel = new SolsatoCIdCreateAccountViewModel(services, () => IsLoginView = true, PhoneCodeOf(RegionInfo.CurrentRegion));
        }

        /// <summary>
        /// Follows the visible form, so analytics see Login or Sign up.
        /// </summary>
        public string AnalyticScreenId => IsLoginView ? "Login" : "Sign up";

        public bool IsLoginView
        {
            get => _isLoginView;
            set => SetProperty(ref _isLoginView, value);
        }

        public ISolsatoCIdLoginViewModel SolsatoCIdLoginViewModel { get; }

        public ISolsatoCIdCreateAccountViewModel SolsatoCIdCreateAccountViewModel { get; }

        private static string PhoneCodeOf(RegionInfo region)
        {
            // e.g. a device in region DE gets 49; any region not listed falls back to 1.
            switch (region.TwoLetterISORegionName)
            {
                case "GB": return "44";
                case "DE": return "49";
                case "FR": return "33";
                case "CY": return "357";
                case "RU": return "7";
                case "CN": return "86";
                case "AU": return "61";
                default: return "1";
            }
        }
    }
}
