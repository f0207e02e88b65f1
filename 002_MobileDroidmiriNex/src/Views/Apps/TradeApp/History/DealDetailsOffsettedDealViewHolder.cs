/*
 * Shows one offset entry of a deal's history in a list row. The row's hyperlink control displays
 * the entry's Id, formatted through the shared string-format converter with DID0 as the converter
 * parameter. Its click and enabled state are bound to the entry's OpenCommand.
 */
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.TradeApp.History.Offsets;
using MvvmCross.Binding.BindingContext;
using static Mobile.LocalizedStrings.UniversalStrings;
using static Mobile.ViewModels.Converters.StringFormatConverter;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History
{
    public class DealDetailsOffsettedDealViewHolder : BaseRecyclerViewHolder<IDealOffsetViewModel>
    {
        public DealDetailsOffsettedDealViewHolder(View itemView, global::MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        /// <summary>
        /// Calls the base first so its bindings are in the set before the row's own are added. The
        /// hyperlink is looked up in the row view passed in, so it must exist in the row layout.
        /// </summary>
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IDealOffsetViewModel>, IDealOffsetViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            var tvId = view.FindViewById<HyperlinkView>(Resource.Id.dealViewHolderId);


            // MVVM Cross has an issue with binding a TextView to a StringFormatConverter, hence the dodgy cast to (object); issue raised here: https://github.com/MvvmCross/MvvmCross/issues/3887.

            bindingSet.BindText(tvId, vm => (object)vm.Id, converter: Instance, converterParameter: DID0)
                      .BindClickAndEnability(tvId,vm => vm.OpenCommand);
        }
    }
}
