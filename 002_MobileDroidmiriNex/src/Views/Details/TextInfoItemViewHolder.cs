/*
 * Binds a two-line detail row. The header view shows the item's Header text, and the value view
 * shows the item's Value converted to a string.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Items;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Details
{
    public class TextInfoItemViewHolder : BaseRecyclerViewHolder<ITextInfoItemViewModel>
    {   
        public TextInfoItemViewHolder(View itemView, 
            IMvxAndroidBindingContext context) 
                : base(itemView, context)
        {
        }
        
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ITextInfoItemViewModel>, ITextInfoItemViewModel> bindingSet)
        {
            // The base bindings are created first, so anything the base holder binds is in place
            // before this row adds its own.
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(
                view.FindViewById<TextView>(Resource.Id.header),
                vm => vm.Header);     
            
            // Value is bound through ObjectToStringConverter, because it is not bound as a plain
            // string the way Header is.
            bindingSet.BindText(
                view.FindViewById<TextView>(Resource.Id.valueText),
                vm => vm.Value,
                ObjectToStringConverter.Instance);
        }
    }
}
