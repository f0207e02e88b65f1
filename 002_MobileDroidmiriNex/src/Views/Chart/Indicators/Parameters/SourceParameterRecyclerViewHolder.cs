/*
 * Binds a source parameter row. A name label shows FriendlyName, and a combo box lists Sources
 * with the selected item bound to Value through BindComboBox.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Chart.IndicatorList.Parameters;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Parameters
{
    public class SourceParameterRecyclerViewHolder : BaseRecyclerViewHolder<SourceParameterViewModel>
    {
        public SourceParameterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<SourceParameterViewModel>, SourceParameterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The items are already strings, so the identity function is their display text.
            Selector.Adapter
                .SetPlainTextItemView<string>(s => s);
            bindingSet
                .BindText(NameTextView, vm => vm.FriendlyName)
                .BindComboBox(Selector, vm => vm.Sources, vm => vm.Value);
        }

        /// <summary>
        /// Both properties look up their view on every access rather than caching it.
        /// </summary>
        private TextView NameTextView => FindViewById<TextView>(Resource.Id.nameTextView);

        private ComboBox Selector => FindViewById<ComboBox>(Resource.Id.selector);
    }
}
