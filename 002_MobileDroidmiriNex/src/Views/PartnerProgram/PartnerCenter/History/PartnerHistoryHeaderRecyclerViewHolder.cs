/*
 * Builds the header row of the partner history list, whose data context is the whole history tab
 * view model rather than a single entry. Localize fills four column captions with fixed localized
 * strings, while CreateBindings binds the date column caption to the view model so that its
 * wording comes from there. Both overrides call the base version first.
 */
using Android.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.History;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.History
{
	public class PartnerHistoryHeaderRecyclerViewHolder : BaseRecyclerViewHolder<IPartnerHistoryTabViewModel>
	{
		public PartnerHistoryHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
		    : base(itemView, context)
		{
		}

		protected override void Localize(View view)
		{
			base.Localize(view);

			// The layout must contain all four ids, because a missing one makes FindViewById
			// return null and the Text assignment then throws.
			view.FindViewById<Android.Widget.TextView>(Resource.Id.login_text_view).Text = MobileStrings.Account;
			view.FindViewById<Android.Widget.TextView>(Resource.Id.volume_text_view).Text = MobileStrings.Volume;
			view.FindViewById<Android.Widget.TextView>(Resource.Id.reward_text_view).Text = MobileStrings.PartnerHistoryHeaderRecyclerViewHolder_RewardHeader;
			view.FindViewById<Android.Widget.TextView>(Resource.Id.asset_text_view).Text = MobileStrings.PartnerHistoryHeaderRecyclerViewHolder_AssetHeader;
		}

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IPartnerHistoryTabViewModel>, IPartnerHistoryTabViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);
			var date_text_view = view.FindViewById<Android.Widget.TextView>(Resource.Id.date_text_view);
			bindingSet.BindText(date_text_view, model => model.DealExecutionTimeColumnHeader);
		}
	}
}
