/*
 * A symbol description card that shows an optional logo from a byte array and a description in
 * HTML inside an expandable container. Each time the HTML changes, the container is told that its
 * inner height has changed, so it can resize to fit the new text.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using MvvmCross.Platform.Converters;
using static Mobile.Droid.miriNex.Views.Controls.HtmlTextView.HtmlTextView;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    [Android.Runtime.Register("ctrader.SymbolOverviewSymbolDescriptionCardView")]
    public class SymbolOverviewSymbolDescriptionCardView : BindableView<SymbolOverviewSymbolDescriptionCardView, ISymbolOverviewSymbolDescriptionCardViewModel>
    {
        /// <summary>
        /// Only the context-and-attributes constructor exists, so this card is built from layout
        /// XML rather than in code.
        /// </summary>
        public SymbolOverviewSymbolDescriptionCardView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        protected override int LayoutId => Resource.Layout.symbol_overview_symbol_description_card_view;

        TextView TitleTextView => FindViewById<TextView>(Resource.Id.titleTextView);

        ImageView SymbolLogoImageView => FindViewById<ImageView>(Resource.Id.symbolLogoImageView);

        /// <summary>
        /// The HTML view sits inside this container, and changes to its content must be reported to
        /// the container through the Html setter.
        /// </summary>
        ExpandableContainer HtmlTextViewExpandableContainer => FindViewById<ExpandableContainer>(Resource.Id.htmlTextViewExpandableContainer);
        Controls.HtmlTextView.HtmlTextView HtmlTextView => FindViewById<Controls.HtmlTextView.HtmlTextView>(Resource.Id.symbolLogoHtmlTextView);

        /// <summary>
        /// This property exists so that the binding can route HTML through a setter that also
        /// updates the container. Writing HtmlTextView.Html directly would skip the height
        /// notification.
        /// </summary>
        public string Html
        {
            get => HtmlTextView.Html;
            set
            {
                HtmlTextView.Html = value;
                // This call comes after the new HTML is set, so the container measures the updated
                // content and not the old one.
                HtmlTextViewExpandableContainer.OnInnerViewHeightChanged();
            }
        }

        protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<SymbolOverviewSymbolDescriptionCardView, ISymbolOverviewSymbolDescriptionCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The logo bitmap and its visibility are bound separately, so the image can have bytes
            // and still be hidden. DescriptionHtml is bound to this view's own Html property and
            // not to the HTML view, so each update goes through the setter above.
            bindingSet
                .BindImageFromByteArray(SymbolLogoImageView, vm => vm.ImageByteArray)
                .BindVisibility(SymbolLogoImageView, vm => vm.IsImageVisible)
                .BindProperty(this, v => v.Html, vm => vm.DescriptionHtml);
        }

        protected override void Localize()
        {
            base.Localize();
            // Only the title is localized; the description comes from the view model.
            TitleTextView.Text = MobileStrings.SymbolDescription;
        }
    }
}
