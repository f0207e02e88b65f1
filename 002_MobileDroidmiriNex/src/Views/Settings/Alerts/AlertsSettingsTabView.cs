/*
 * Builds the alerts settings tab. It connects device-wide sound and vibration switches, a
 * trade-account picker, a generic alert list, a margin-call alert list, an email confirmation
 * subview and a "can't edit" notice to one view model. Account-specific data is all read through
 * the view model's CurrentTradeAccountNotificationsSettings, and device switches through
 * DeviceCloudNotificationsSettings. Three overrides share the work: OnLayoutCreated gives the
 * lists and combo box their row templates and header holders, CreateBindings connects everything
 * to the view model, and Localize fills fixed captions.
 */
using AndroidX.ConstraintLayout.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.ViewModels.Settings.Alerts;
using MvvmCross.Binding;
using Mobile.ViewModels.Accounts.EmailConfirmation;
using MvvmCross.Binding.BindingContext;
using Android.Views;
using Mobile.LocalizedStrings;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Settings.Alerts
{
	public class AlertsSettingsTabView : TabFragment<IDroidAlertsSettingsTabViewModel>
	{
		#region View fields

		/// <summary>
		/// Each view property is expression-bodied, so every access runs FindViewById again; no
		/// view reference is cached in a field.
		/// </summary>
		private TextView DeviceNotificationSettingsTitleTextView => FindViewById<TextView>(Resource.Id.deviceNotificationSettingsTitleTextView);
		private Switch SoundDeviceSettingSwitch => FindViewById<Switch>(Resource.Id.soundSwitch);
		private Switch VibrationDeviceSettingSwitch => FindViewById<Switch>(Resource.Id.vibrationSwitch);
		private TextView AccountSettingsTitleTextView => FindViewById<TextView>(Resource.Id.accountsNotificationSettingsTitleTextView);
		private ComboBoxWithMultipleLayouts TradeAccountsComboBox => FindViewById<ComboBoxWithMultipleLayouts>(Resource.Id.tradeAccountsComboBox);
		private DecoratedRecyclerView GenericAlertsSettingsRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.genericAlertsSettingsRecyclerView);
		private TextView MarginCallsTitleTextView => FindViewById<TextView>(Resource.Id.marginCallsTitleTextView);
		private DecoratedRecyclerView MarginCallSettingsRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.marginCallSettingsRecyclerView);
		private LinearLayout DeviceSettingsView => FindViewById<LinearLayout>(Resource.Id.deviceSettingsView);
		private EmailConfirmationView EmailConfirmationView => FindViewById<EmailConfirmationView>(Resource.Id.emailConfirmationView);
		private ConstraintLayout CantEditNotification => FindViewById<ConstraintLayout>(Resource.Id.cantEditNotification);
		private TextView CantEditNotificationText => FindViewById<TextView>(Resource.Id.cantEditNotificationText);

		#endregion

		#region Base overrides

		/// <summary>
		/// Layout resource that holds every id looked up by the view properties above.
		/// </summary>
		protected override int LayoutId => Resource.Layout.droid_alerts_settings_tab_view;

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IDroidAlertsSettingsTabViewModel>, IDroidAlertsSettingsTabViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);
			// The account picker, both alert lists and the margin-calls title all bind through
			// CurrentTradeAccountNotificationsSettings. The sound and vibration switches and the
			// device block's visibility bind through DeviceCloudNotificationsSettings.
			// CantEditNotification uses inverted visibility, so it appears only while IsEnabled is
			// false, and it shows TabInfoMessage as its text. The email confirmation subview gets
			// EmailConfirmationViewModel as its own data context rather than the tab's view model.
			bindingSet.BindComboBoxWithMultipleLayouts(TradeAccountsComboBox, vm => vm.CurrentTradeAccountNotificationsSettings.TradeAccountsViewModel.Accounts, vm => vm.CurrentTradeAccountNotificationsSettings.TradeAccountsViewModel.CurrentAccount)

				.BindChecked(SoundDeviceSettingSwitch, vm => vm.DeviceCloudNotificationsSettings.IsSoundEnabled)
				.BindChecked(VibrationDeviceSettingSwitch, vm => vm.DeviceCloudNotificationsSettings.IsVibrationEnabled)

				.BindItemsSource(GenericAlertsSettingsRecyclerView, vm => vm.CurrentTradeAccountNotificationsSettings.Alerts)
				.BindItemsSource(MarginCallSettingsRecyclerView, vm => vm.CurrentTradeAccountNotificationsSettings.MarginCallAlerts)
				.BindVisibility(DeviceSettingsView, vm => vm.DeviceCloudNotificationsSettings.IsVisible)
				.BindDataContext(EmailConfirmationView, vm => vm.EmailConfirmationViewModel)
				.BindVisibility(MarginCallsTitleTextView, vm => vm.CurrentTradeAccountNotificationsSettings.ShowMarginCallsTitle)
				.BindInvertedVisibility(CantEditNotification, vm => vm.IsEnabled)
				.BindText(CantEditNotificationText, vm => vm.TabInfoMessage);
		}

		protected override void OnLayoutCreated()
		{
			base.OnLayoutCreated();
			// Account items in the picker are laid out by this selector rather than by a single
			// fixed item view.
			TradeAccountsComboBox.ItemTemplateSelector = new AlertSettingsLinkedAccountsSelectorTemplateSelector();
			// The lambda builds a fresh AlertsHeaderRecyclerViewHolder for each header view the
			// list asks for. The item selector chooses each alert row's layout.
			GenericAlertsSettingsRecyclerView.SetHeaderViewHolderCreator((view, context) => new AlertsHeaderRecyclerViewHolder(view, context));
			GenericAlertsSettingsRecyclerView.SetItemTemplateSelector(new AlertItemTemplateSelector());

			// The margin-call list is set up the same way as the generic list, with its own
			// selector instance.
			MarginCallSettingsRecyclerView.SetHeaderViewHolderCreator((view, context) => new AlertsHeaderRecyclerViewHolder(view, context));
			MarginCallSettingsRecyclerView.SetItemTemplateSelector(new AlertItemTemplateSelector());
		}

		/// <summary>
		/// These captions are fixed text with no binding; a switch's Text is the label drawn beside
		/// it.
		/// </summary>
		protected override void Localize(View view)
		{
			base.Localize(view);
			DeviceNotificationSettingsTitleTextView.Text = MobileStrings.AlertsSettingsTabView_PushNotifications;
			SoundDeviceSettingSwitch.Text = MobileStrings.AlertsSettingsTabView_Sound;
			VibrationDeviceSettingSwitch.Text = MobileStrings.AlertsSettingsTabView_Vibration;
			AccountSettingsTitleTextView.Text = MobileStrings.AlertsSettingsTabView_AccountsNotifications;
			MarginCallsTitleTextView.Text = MobileStrings.AlertsSettingsTabView_MarginCalls;
		}


		#endregion
	}
}
