/*
 * Draws one agreement as a checkbox with a separate title view that can contain links. The
 * checkbox's checked state, text and enabled state all come from the view model, and the link
 * spans are bound to the title view. ProfileAgreementPropertyViewHolder gives it its data context
 * from a list row.
 */
using Android.Content;
using Android.Text.Method;
using Android.Util;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;

namespace Mobile.Droid.miriNex.Views.ProfileManagement.FinalSection
{
    [Android.Runtime.Register("mirinex.ProfileAgreementPropertyView")]
    public class ProfileAgreementPropertyView : BindableView<ProfileAgreementPropertyView, IKycProfileAgreementPropertyViewModel>
    {
        protected override int LayoutId { get; } = Resource.Layout.template_profile_property_agreement;

        /// <summary>
        /// Passes null attributes so the view can also be built in code rather than only from XML.
        /// </summary>
        public ProfileAgreementPropertyView(Context context) : base(context, null)
        {
        }

        public ProfileAgreementPropertyView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ProfileAgreementPropertyView, IKycProfileAgreementPropertyViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            var checkBox = FindViewById<CheckBox>(Resource.Id.titleCheckBox);

            var titleView = FindViewById<TextView>(Resource.Id.TitleView);
            // Without LinkMovementMethod, link spans in a TextView show but do not respond to
            // taps, so the bound hyperlinks would be inert.
            titleView.MovementMethod = LinkMovementMethod.Instance;

            // Title is bound to the checkbox's own text, while Hyperlinks go to the separate title
            // view.
            bindingSet
                .BindChecked(checkBox, model => model.Value)
                .BindText(checkBox, model => model.Title)
                .BindEnability(checkBox, model => model.IsEnabled)
                .BindHyperlinks(titleView, model => model.Hyperlinks);
        }
    }
}
