/*
 * Binds a section title row in the detail list. The item's Title is shown in the same header view
 * id that the text info row uses for its header.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Items;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Details
{
    public class TitleItemViewHolder : BaseRecyclerViewHolder<ITitleItemViewModel>
    {   
        public TitleItemViewHolder(View itemView, 
            IMvxAndroidBindingContext context) 
                : base(itemView, context)
        {
        }
        
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ITitleItemViewModel>, ITitleItemViewModel> bindingSet)
        {
            // The base bindings run before the title is bound, the same order the other detail
            // rows use.
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(
                view.FindViewById<TextView>(Resource.Id.header),
                vm => vm.Title);
        }
    }
}
