/*
 * Recycler row holder for a selectable list property that has an info icon. A combo box is bound
 * to Options and Selected and is enabled by IsEnabled. The title's text appearance follows the
 * model's TitleStyle. The warning or error message sets the text, its visibility, its color and
 * the row background, based on whether warnings exist. The info icon runs
 * ShowAdditionalInfoCommand and is made visible each time the row attaches to a window.
 */
using System;
using System.Linq.Expressions;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.ViewModels.Controls.Hyperlink;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Kyc.Properties;
using Mobile.ViewModels.Kyc.Properties.Selectable;
using Mobile.ViewModels.Validation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Platform.Core;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Views.Extensions;
using Android.Graphics;


namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
	public class ProfileListPropertyWithInfoViewHolder : BaseRecyclerViewHolder<IKycProfileListWithInfoPropertyViewModel>
	{
		/// <summary>
		/// Backing store for TitleStyle; the getter returns only what was last set.
		/// </summary>
		private TitleStyle _titleStyle;		

		public ProfileListPropertyWithInfoViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
		{
		}

		[UsedImplicitly]
		public TitleStyle TitleStyle
		{
			// The setter restyles the title right away by converting the style to a text
			// appearance id, so each value bound from the model takes effect on assignment.
			set
			{
				_titleStyle = value;
					
				TitleTextView.SetTextAppearanceCompat(ItemView.Context, TitleStyleToSpinnerTitleStyleIdConverter.Convert(_titleStyle));
			}
			get => _titleStyle;
		}

		private ConstraintLayout ViewHolder => FindViewById<ConstraintLayout>(Resource.Id.ViewHolder);

		private ComboBox OptionsSelector => FindViewById<ComboBox>(Resource.Id.OptionsSelector);

		private TextView TitleTextView => FindViewById<TextView>(Resource.Id.SwitchTitleTextView);

		private TextView WarningMessage => FindViewById<TextView>(Resource.Id.WarningMessage);

		private ImageView AdditionalInfoIcon => FindViewById<ImageView>(Resource.Id.AdditionalInfoIcon);

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IKycProfileListWithInfoPropertyViewModel>, IKycProfileListWithInfoPropertyViewModel> bindingSet)
		{
			// The adapter is set up before binding, so each option shows its Title and is colored
			// by IsDisabled. The null-forgiving operator adds no runtime check.
			OptionsSelector.Adapter!.SetColoredTextItemView<IListOptionViewModel>(item => item.Title, item => item.IsDisabled);		
			bindingSet
				.BindText(TitleTextView, model => model.Title)
				.BindProperty(this, holder => holder.TitleStyle, model => model.TitleStyle)
				.BindText(WarningMessage, vm => vm.ErrorOrWarning)
				.BindTextColorResourceId(WarningMessage, vm => vm.HasWarnings, BoolToResourceConverter.Instance, new BoolToIntConverterValues(Resource.Color.cold_gray_1, Resource.Color.white))
				.BindVisibility(WarningMessage, vm => vm.ErrorOrWarning, StringEmptyToInvisibleConverter.Instance)
				.BindBackgroundResourceId(ViewHolder, vm => vm.HasWarnings, BoolToResourceConverter.Instance, new BoolToIntConverterValues(Resource.Color.profile_editable_property_list_item_bg_warning, Android.Resource.Color.Transparent))
				.BindClickAndEnability(AdditionalInfoIcon, vm => vm.ShowAdditionalInfoCommand);

			bindingSet
				.BindComboBox(OptionsSelector, vm => vm.Options, vm => vm.Selected)
				.BindEnability(OptionsSelector, vm => vm.IsEnabled);

			base.CreateBindings(view, bindingSet);
		}

		public override void OnAttachedToWindow()
		{
			// The icon is forced visible on every attach, before the base attach logic runs.
			AdditionalInfoIcon.SetVisible();

			base.OnAttachedToWindow();
		}		
	}
}
