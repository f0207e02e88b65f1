/*
 * Row for an email statement setting: a title plus a switch, bound to any view model derived from
 * EmailStatementSettingViewModel. The base holder's bindings are applied first, then this row's
 * three bindings.
 */
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.ViewModels.Settings.Alerts;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Settings.Alerts
{
	internal class EmailAlertItemViewHolder<TViewModel> : BaseRecyclerViewHolder<TViewModel> where TViewModel : EmailStatementSettingViewModel
	{
		#region View fields

		private TextView TitleTextView => FindViewById<TextView>(Resource.Id.titleText);
		private SwitchCompat EmailEnabledSwitch => FindViewById<SwitchCompat>(Resource.Id.emailEnabledSwitchCompat);

		#endregion

		#region Constructors

		public EmailAlertItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
		{
		}

		#endregion

		#region Base overrides

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<TViewModel>, TViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// The switch takes two separate bindings. IsEmailNotificationsEnabled drives whether
			// it is checked, and IsEnabled drives whether it can be toggled, so a disabled row
			// still shows its current state.
			bindingSet.BindText(TitleTextView, vm => vm.Title)
				.BindChecked(EmailEnabledSwitch, vm => vm.IsEmailNotificationsEnabled)
				.BindEnability(EmailEnabledSwitch, vm => vm.IsEnabled);
		}

		#endregion
	}
}
