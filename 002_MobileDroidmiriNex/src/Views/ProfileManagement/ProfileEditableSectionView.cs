/*
 * Shows one editable profile section. It lists the view model's Properties through a template
 * selector and wires a Continue button to ContinueCommand, enabling the button only when that
 * command can run. Its label comes from localized strings instead of a binding.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Kyc.Sections;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
	/// <summary>
	/// Exposes the view under this Java name so layout XML can inflate it.
	/// </summary>
	[Register("mirinex.ProfileEditableSectionView")]
	public class ProfileEditableSectionView : ProfileSectionViewBase<ProfileEditableSectionView, IEditableKycSectionViewModel>
	{
		public ProfileEditableSectionView(Context context) : base(context)
		{
		}

		/// <summary>
		/// Used when the view is inflated from XML along with its attributes.
		/// </summary>
		public ProfileEditableSectionView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
		}

		private Button ContinueButton => FindViewById<Button>(Resource.Id.profileViewCell_continueButton);

		protected override int LayoutId => Resource.Layout.ProfileViewCell;

		protected override int PropertiesListViewId => Resource.Id.profileViewPropertyListView_propertyListView;

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<ProfileEditableSectionView, IEditableKycSectionViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// Set before the items source binding is declared, so the rows are created with the
			// selector's templates when the properties arrive.
			PropertiesListView.SetItemTemplateSelector(new ProfilePropertiesTemplateSelector());

			bindingSet.BindItemsSource(PropertiesListView, model => model.Properties);
			bindingSet.BindClickAndEnability(ContinueButton, model => model.ContinueCommand);
		}

		protected override void Localize()
		{
			base.Localize();

			ContinueButton.Text = MobileStrings.Form_Continue;
		}
	}
}
