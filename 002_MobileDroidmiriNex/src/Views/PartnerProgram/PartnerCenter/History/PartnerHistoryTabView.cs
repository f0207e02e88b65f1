/*
 * Hosts the partner history tab. It names its layout, tells the decorated recycler view how to
 * build row and header holders, and binds the deal list and the header to the tab's view model.
 * Each row gets one deal, while the header gets the whole tab model.
 */
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.History;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.History
{
    public class PartnerHistoryTabView : TabFragment<PartnerHistoryTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.cTrader_Partner_PartnerCenter_History_View;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<PartnerHistoryTabViewModel>, PartnerHistoryTabViewModel> bindingSet)
        {
            // Calling the base first puts any bindings the base fragment declares into the same
            // set before the list bindings are added.
            base.CreateBindings(view, bindingSet);

            var recyclerView = view.FindViewById<DecoratedRecyclerView>(Resource.Id.PartnerHistoryRecyclerView);
            recyclerView.SetViewHolderCreator((itemView, context) => new PartnerHistoryRecyclerViewHolder(itemView, context));
            recyclerView.SetHeaderViewHolderCreator((itemView, context) => new PartnerHistoryHeaderRecyclerViewHolder(itemView, context));
            // HeaderDataContext is bound to vm itself rather than to one of its properties, so the
            // header holder sees the PartnerHistoryTabViewModel as its data context.
            bindingSet.BindProperty(recyclerView, v => v.ItemsSource, vm => vm.Deals)
                .BindProperty(recyclerView, v => v.HeaderDataContext, vm => vm);
        }
    }  
}
