/*
 * Hosts the referrals tab. After the base bindings, it gives the decorated recycler view creators
 * for row, header and footer holders, then binds header, items and footer. The header and footer
 * both get the whole ReferralCollectionViewModel, while each row gets one entry of Referrals. The
 * footer reads its totals from that shared model, and the header only shows localized headings.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Referrals
{
    public class ReferralCollectionTabView : TabFragment<ReferralCollectionViewModel>
    {
        protected override int LayoutId => Resource.Layout.cTrader_Partner_PartnerCenter_Referrals_View;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<ReferralCollectionViewModel>, ReferralCollectionViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            var recyclerView = view.FindViewById<DecoratedRecyclerView>(Resource.Id.ReferralsRecyclerView);
            recyclerView.SetViewHolderCreator((itemView, context) => new ReferralCollectionRecyclerViewHolder(itemView, context));
            recyclerView.SetHeaderViewHolderCreator((itemView, context) => new ReferralCollectionHeaderRecyclerViewHolder(itemView, context));
            recyclerView.SetFooterViewHolderCreator((itemView, context) => new ReferralCollectionFooterRecyclerViewHolder(itemView, context));

            // The header holder is typed to IReferralCollectionViewModel and the footer holder to
            // ReferralCollectionViewModel, so the same vm object must satisfy both.
            bindingSet.BindHeaderContext(recyclerView, vm => vm)
                .BindItemsSource(recyclerView, vm => vm.Referrals)
                .BindFooterContext(recyclerView, vm => vm);

        }
    }  
}
