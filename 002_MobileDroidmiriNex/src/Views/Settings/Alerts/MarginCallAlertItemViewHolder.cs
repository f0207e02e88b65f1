/*
 * Margin-call alert row. It adds a margin-level combo box on top of the push-and-email row from
 * PushAndEmailAlertItemViewHolder. The base bindings run first, then the combo box is configured
 * and bound to the same view model.
 */
using Android.Views;
using AndroidX.AppCompat.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.ViewModels.Settings.Alerts;
using Mobile.ViewModels.Settings.EmailAlerts.MarginCallAlerts;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Settings.Alerts
{
	internal class MarginCallAlertItemViewHolder<TViewModel> : PushAndEmailAlertItemViewHolder<TViewModel> where TViewModel : MarginCallEmailAlertViewModel
	{
		#region View fields

		private ComboBox DefaultMarginLevelsComboBox => FindViewById<ComboBox>(Resource.Id.defaultMarginLevelsComboBox);

		#endregion

		#region Constructors

		public MarginCallAlertItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
		{
		}

		#endregion

		#region Base overrides

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<TViewModel>, TViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// The adapter gets its two text converters before the combo box is bound, so its items
			// are shown as margin-level text from the start.
			DefaultMarginLevelsComboBox.Adapter.SetPlainTextItemView(MarginLevelToStringWithHintConverter.Instance, MarginLevelToStringConverter.Instance);
			// Visibility is set in code, so this row shows the combo box whatever the layout gives
			// as its starting visibility.
			DefaultMarginLevelsComboBox.Visibility = ViewStates.Visible;

			// The list of levels comes from DefaultMarginLevels and the chosen one is tied to
			// SelectedMarginLevel. IsEnabled locks the picker together with the rest of the row.
			bindingSet.BindComboBox(DefaultMarginLevelsComboBox, vm => vm.DefaultMarginLevels, vm => vm.SelectedMarginLevel)
				.BindEnability(DefaultMarginLevelsComboBox, vm => vm.IsEnabled);
		}

		#endregion
	}
}
