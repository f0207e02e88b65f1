/*
 * Generic recycler row holder for alert settings whose view model derives from
 * EmailAlertViewModel. It binds a title and two switches. The email switch is checked by
 * IsEmailNotificationsEnabled and enabled by IsEmailNotificationsEnabledChangeable. The push
 * switch is checked by IsPushNotificationsEnabled and enabled by IsEnabled.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Core.Framework.Extension.Exceptions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.ViewModels.Settings.Alerts;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Settings.Alerts
{
	internal class PushAndEmailAlertItemViewHolder<TViewModel> : BaseRecyclerViewHolder<TViewModel>
		where TViewModel : EmailAlertViewModel
	{
		public PushAndEmailAlertItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
		{
		}

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<TViewModel>, TViewModel> bindingSet)
		{
			// The base bindings are created first here, before this holder adds its own.
			base.CreateBindings(view, bindingSet);

			// NotNull is applied only to the push switch lookup; the email switch lookup has no
			// such check.
			var pushSubSectionHeaderSwitch = view.FindViewById<SwitchCompat>(Resource.Id.PushAlertsSwitch).NotNull();
			// The push switch is made visible in code each time bindings are created.
			pushSubSectionHeaderSwitch.Visibility = ViewStates.Visible;
			var titleTextView = view.FindViewById<TextView>(Resource.Id.SwitchTitleTextView);
			var emailSubSectionHeaderSwitch = view.FindViewById<SwitchCompat>(Resource.Id.EmailAlertsSwitch);

			bindingSet
				.BindText(titleTextView, vm => vm.Title)
				.BindChecked(emailSubSectionHeaderSwitch, vm => vm.IsEmailNotificationsEnabled)
				.BindEnability(emailSubSectionHeaderSwitch, vm => vm.IsEmailNotificationsEnabledChangeable)
				.BindEnability(pushSubSectionHeaderSwitch, vm => vm.IsEnabled)
				.BindChecked(pushSubSectionHeaderSwitch, vm => vm.IsPushNotificationsEnabled);
		}
	}
}
