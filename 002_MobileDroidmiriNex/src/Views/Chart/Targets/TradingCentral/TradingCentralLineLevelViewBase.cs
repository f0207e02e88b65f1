/*
 * Shared base for the horizontal level lines. It inflates a layout containing a PriceLineView, and
 * when styles are applied it gives that line a transparent colour and the device's default line
 * width. Derived views bind the price, Color and panel context, so the colour shown comes from
 * their bindings.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services;
using Mobile.Droid.miriNex.Views.Chart.Axes.Y;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Levels;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.TradingCentral
{
    public class TradingCentralLineLevelViewBase : BindableConstraintView<TradingCentralLineLevelViewBase, TradingCentralLevelWrapperViewModel>
    {
        protected override int LayoutId { get; } = Resource.Layout.partial_chart_trading_central_level_line;

        /// <summary>
        /// Code-only constructor with no XML attributes, used when the collection control creates
        /// level views directly.
        /// </summary>
        public TradingCentralLineLevelViewBase([NotNull] Context context) : base(context, null)
        {
        }

        public TradingCentralLineLevelViewBase(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        [NotNull]
        protected PriceLineView LineView => FindViewById<PriceLineView>(Resource.Id.lineView);

        protected override void ApplyStyles()
        {
            base.ApplyStyles();

            float defaultLineWidth = DefaultLineWidthProvider.GetDefaultLineWidthInPixels();
            LineView.LineParameters = new LineParameters(Color.Transparent, defaultLineWidth, 6f);
        }
    }
}
