/*
 * Header row placed above both alert lists on the alerts settings tab (see AlertsSettingsTabView).
 * It binds nothing of its own and only sets two caption texts from localized strings when Localize
 * runs.
 */
using Android.Widget;
using Core.Framework.Extension.Exceptions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.ViewModels.Settings.Alerts;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.BindingContext;
using Android.Views;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Settings.Alerts
{
	public class AlertsHeaderRecyclerViewHolder : BaseRecyclerViewHolder<object>
	{
		#region Constructors

		public AlertsHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
		{
		}

		#endregion

		#region Base overrides

		protected override void Localize(View view)
		{
			base.Localize(view);

			// Both captions are looked up through NotNull() before their Text is set; they come
			// after base.Localize so the base class's own work runs first.
			view.FindViewById<TextView>(Resource.Id.notificationsOnEmailHintTextView).NotNull().Text = MobileStrings.EmailMax5Sym;
			view.FindViewById<TextView>(Resource.Id.pushTextView).NotNull().Text = MobileStrings.Push;
		}

		#endregion
	}
}
