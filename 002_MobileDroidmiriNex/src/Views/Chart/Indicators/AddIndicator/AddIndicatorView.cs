/*
 * Wires the add-indicator screen. The search box is bound to SearchText, and the list shows
 * Indicators, each row built as an AddIndicatorItemViewHolder.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.AddIndicator
{
    /// <summary>
    /// Full-screen search of the indicators the chart draws; a tap on a row adds it.
    /// </summary>
    public class AddIndicatorView : BaseFullScreenFragment<AddIndicatorViewModel>
    {
        protected override int LayoutId => Resource.Layout.add_indicator;

        private EditText SearchEditText => FindViewById<EditText>(Resource.Id.add_indicator_search);

        private DecoratedRecyclerView RecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.add_indicator_list);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<AddIndicatorViewModel>, AddIndicatorViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The holder creator is set before the list's ItemsSource binding is declared, so rows
            // made for the bound items use this holder.
            RecyclerView.SetViewHolderCreator((itemView, context) => new AddIndicatorItemViewHolder(itemView, context));

            bindingSet.Bind(SearchEditText).For(v => v.Text).To(vm => vm.SearchText);
            bindingSet.BindProperty(RecyclerView, v => v.ItemsSource, vm => vm.Indicators);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The hint comes from the localized strings and is set after the base screen's own
            // localization.
            SearchEditText.Hint = MobileStrings.TypeIndicatorNameLikeSmaOrRsi;
        }
    }
}
