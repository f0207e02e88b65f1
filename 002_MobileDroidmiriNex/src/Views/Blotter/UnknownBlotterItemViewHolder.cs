/*
 * Holder for blotter items of an unrecognised type. It binds a title built from the protocol event
 * type and a time value. A fixed disclaimer text is set during localization.
 */
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.Blotter.Items.Unknown;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.ValueSources;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.miriNex.Views.Blotter
{
    public class UnknownBlotterItemViewHolder : BaseRecyclerViewHolder<IUnknownBlotterItemViewModel>
    {
        public UnknownBlotterItemViewHolder(View view, IMvxAndroidBindingContext context)
            : base(view, context)
        {
        }

        private TextView DisclaimerTextView => FindViewById<TextView>(2131233811);

        private TextView TitleTextView => FindViewById<TextView>(2131233813);

        private TextView TimeTextView => FindViewById<TextView>(2131233812);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IUnknownBlotterItemViewModel>, IUnknownBlotterItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The format string is passed as the converter parameter, so an event type value E is
            // shown as "Unknown event type: E".
            bindingSet
                .BindText(TitleTextView, vm => vm.ProtocolEventType, StringFormatConverter.Instance, "Unknown event type: {0}")
                .BindText(TimeTextView, vm => vm.TimeViewModel.Value);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // A literal rather than a localized string, so this text stays the same in every
            // culture.
            DisclaimerTextView.Text = "Unknown cards are shown in test tools mode only";
        }
    }
}
