/*
 * Shows one row of the referral group volume list, binding a name text view to Title and a volume
 * text view to Volume, which goes through DecimalToStringConverter to become display text.
 */
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Refer
{
	public class GroupVolumeItemView : BaseRecyclerViewHolder<IReferralVolumeViewModel>
	{
		public GroupVolumeItemView(View itemView, IMvxAndroidBindingContext context, int? backgroundColorId = null)
		    : base(itemView, context)
		{
		}

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IReferralVolumeViewModel>, IReferralVolumeViewModel> bindingSet)
		{
			// Both views are looked up by id inside this row's item view, so the row layout must
			// define referral_volume_name and referral_volume_volume.
			var nameTextView = view.FindViewById<Android.Widget.TextView>(Resource.Id.referral_volume_name);
			bindingSet.BindText(nameTextView, vm => vm.Title);

			var volumeTextView = view.FindViewById<Android.Widget.TextView>(Resource.Id.referral_volume_volume);
			bindingSet.BindText(volumeTextView, vm => vm.Volume, DecimalToStringConverter.Instance);
		}
	}
}
