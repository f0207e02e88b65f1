/*
 * Android custom view for an editable account-activation profile section. The base class uses
 * LayoutId and PropertiesListViewId to supply the layout and the list of properties.
 * CreateBindings adds to the base bindings by filling that list from the view model's Properties
 * collection.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Kyc.Sections;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
	[Register("mirinex.ActivateAccountEditableSectionView")]
	public class ActivateAccountEditableSectionView : ProfileSectionViewBase<ActivateAccountEditableSectionView, IEditableKycSectionViewModel>
	{
		public ActivateAccountEditableSectionView(Context context) : base(context)
		{
		}

		public ActivateAccountEditableSectionView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
		}

		protected override int LayoutId => Resource.Layout.view_activate_account_editable_section;

		protected override int PropertiesListViewId => Resource.Id.PropertiesListView;

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<ActivateAccountEditableSectionView, IEditableKycSectionViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// The template selector is set before the items source is bound, so it is in place to
			// choose a layout for each property item.
			PropertiesListView.SetItemTemplateSelector(new ProfilePropertiesTemplateSelector());

			bindingSet.BindItemsSource(PropertiesListView, model => model.Properties);
		}
	}
}
