/*
 * Binds one bonus row of a recycler list: the base holder supplies the binding set, and this
 * holder binds four text views in the item layout to a BonusViewModel.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Bonuses
{
    public class BonusesRecyclerViewHolder : BaseRecyclerViewHolder<BonusViewModel>
    {
        /// <summary>
        /// Each property calls FindViewById on every access instead of caching, so each use during
        /// binding does its own lookup.
        /// </summary>
        private TextView DateTextView => FindViewById<TextView>(Resource.Id.dateView);

        private TextView TypeTextView => FindViewById<TextView>(Resource.Id.typeView);
        
        private TextView AmountTextView => FindViewById<TextView>(Resource.Id.amountView);

        private TextView ExternalNoteTextView => FindViewById<TextView>(Resource.Id.noteView);
        
        public BonusesRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<BonusViewModel>, BonusViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The format string goes in as the converter parameter, and the null-forgiving
            // dereference of Date assumes every bonus has a date.
            bindingSet.BindText(DateTextView, vm => vm.Date!.Value!, StringFormatConverter.Instance, "{0:HH:mm dd.MM.yyyy}");
            bindingSet.BindText(TypeTextView, vm => vm.Type, BonusTypeToStringConverter.Instance);
            // The note view gets two bindings: its visibility follows ExternalNote through the
            // converter, and its text shows the note.
            bindingSet.BindVisibility(ExternalNoteTextView, vm => vm.ExternalNote, NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance);
            bindingSet.BindText(ExternalNoteTextView, vm => vm.ExternalNote);
            bindingSet.BindText(AmountTextView, vm => vm.AmountText);
        }
    }
}
