/*
 * Shows a closed trade as a card whose text, colors, icons and chart all come from one bound view
 * model through MvvmCross bindings. The base view inflates the layout, then calls CreateBindings,
 * ApplyStyles and Localize, and raises attach and detach hooks. CreateBindings fills the title,
 * the parameter rows and the chart. Most chart inputs come from the nested ChartViewModel. Attach
 * and detach add and remove the share click handler, and attach also hands the balloon overlay to
 * the chart. A click on share passes the context and the bound view model to a share service
 * resolved when the click happens.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Sharing;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Closing.Chart;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing;
using MvvmCross.Binding.BindingContext;
using System;
using AndroidX.ConstraintLayout.Widget;
using Application = Core.Framework.Extension.Application;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Closing
{
    /// <summary>
    /// Registers the class with a Java-side name, so the layout system can create it by that name.
    /// </summary>
    [Register("ctrader.DealDetailsClosingDealMapCardView")]
    public class DealDetailsClosingDealMapCardView : BindableView<DealDetailsClosingDealMapCardView, IDealDetailsClosingDealMapCardViewModel>
    {
        /// <summary>
        /// The attribute set is null when the view is built in code and filled when it is inflated
        /// from XML. All other setup is left to the base class.
        /// </summary>
        public DealDetailsClosingDealMapCardView(Context context, IAttributeSet attributeSet = null) : base(context, attributeSet)
        {
        }

        /// <summary>
        /// Every FindViewById lookup below depends on the ids in this layout.
        /// </summary>
        protected override int LayoutId => Resource.Layout.DealDetailsClosingDealCard;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<DealDetailsClosingDealMapCardView,
            IDealDetailsClosingDealMapCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The axis view must be attached to the chart before the bindings that target
            // Chart.XAxis are built. Otherwise those target expressions would resolve to null.
            Chart.XAxis = ChartXAxis;

            bindingSet.BindText(SymbolNameLabel, vm => vm.SymbolName);

            bindingSet.BindText(SymbolDescriptionLabel, vm => vm.SymbolDescription);

            bindingSet.BindText(NetPnl.ValueLabel, vm => vm.NetPnl);

            bindingSet.BindText(NetPnl.CurrencyLabel, vm => vm.NetPnlCurrency);

            // The converter maps true and false to the positive and negative text colors.
            bindingSet.BindTextColor(NetPnl.ValueLabel, vm => vm.IsNetPnlPositive,
                BoolToPositiveOrNegativeColorConverter.Instance);

            // This is a one-way binding with a custom setter. When IsNetPnlPositive is true the
            // title background gets DealProfit, and when it is false it gets DealLoss.
            bindingSet.BindOneWay(TitleBackgroundView,
                (View view, bool isPositive) =>
                    view.SetBackgroundColor(
                        (isPositive ? Resource.Color.DealProfit : Resource.Color.DealLoss).ColorFromResourceId()),
                vm => vm.IsNetPnlPositive);

            bindingSet.BindText(Pips.ValueLabel, vm => vm.Pips);

            bindingSet.BindTextColor(Pips.ValueLabel, vm => vm.IsPipsPositive,
                BoolToPositiveOrNegativeColorConverter.Instance);

            bindingSet.BindText(Duration.ValueLabel, vm => vm.Duration);

            bindingSet.BindText(Fees.ValueLabel, vm => vm.Fees);

            bindingSet.BindText(Fees.CurrencyLabel, vm => vm.FeesCurrency);

            bindingSet.BindText(TradingDirection.ValueLabel, vm => vm.TradingDirection);

            bindingSet.BindText(Volume.ValueLabel, vm => vm.Volume);

            bindingSet.BindText(Volume.DescriptionLabel, vm => vm.VolumeDisplayName);

            bindingSet.BindText(Volume.CurrencyLabel, vm => vm.VolumeUnit);

            // The chart state comes through the ChartViewModel path, so a change to that nested
            // view model flows into the chart properties.
            bindingSet.BindProperty(Chart, v => v.IsDataLoaded, vm => vm.ChartViewModel.IsDataLoaded);

            bindingSet.BindProperty(Chart, v => v.IsDataLoaded, vm => vm.ChartViewModel.IsDataLoaded);

            bindingSet.BindProperty(Chart, v => v.TrendBarsCount, vm => vm.ChartViewModel.TrendBarsCount);

            bindingSet.BindProperty(Chart, v => v.MinMax, vm => vm.ChartViewModel.MinMax);

            // The axis and the chart are bound to the same ViewPort and
            // DateTimeTransformationCalculator sources, so both receive the same values.
            bindingSet.BindProperty(Chart.XAxis, v => v.ViewPort, vm => vm.ChartViewModel.ViewPort);

            bindingSet.BindProperty(Chart.XAxis, v => v.DateTimeTransformationCalculator,
                vm => vm.ChartViewModel.DateTimeTransformationCalculator);

            bindingSet.BindProperty(Chart, v => v.TimeFrame, vm => vm.ChartViewModel.TimeFrame);

            bindingSet.BindProperty(Chart, v => v.ViewPort, vm => vm.ChartViewModel.ViewPort);

            bindingSet.BindProperty(Chart, v => v.UIThreadDataManager, vm => vm.ChartViewModel.UIThreadDataManager);

            bindingSet.BindProperty(Chart, v => v.UserTimeOffsetService, vm => vm.ChartViewModel.UserTimeOffsetService);

            bindingSet.BindProperty(Chart, v => v.DateTimeTransformationCalculator,
                vm => vm.ChartViewModel.DateTimeTransformationCalculator);

            bindingSet.BindProperty(Chart, v => v.Points, vm => vm.ChartViewModel.Points);

            bindingSet.BindProperty(Chart, v => v.DealHasProfit, vm => vm.ChartViewModel.DealHasProfit);

            bindingSet.BindImageResourceFromId(TradingDirection.IconImageView, vm => vm.TradeSide,
                TradeSideToDealImageIdConverter.Instance);

            // The title background is also set by the IsNetPnlPositive binding above. Whichever of
            // the two updates last decides the shown background.
            bindingSet.BindBackgroundResourceId(TitleBackgroundView, vm => vm.TradeSide,
                TradeSideToDealColorResourceIdConverter.Instance);

            bindingSet.BindBackgroundResourceId(MainContainer, vm => vm.TradeSide,
                TradeSideToDealCardBackgroundResourceIdConverter.Instance);

            bindingSet.BindText(TimeFrame, vm => vm.ChartViewModel.TimeFrameDisplayName);
        }

        /// <summary>
        /// These row icons are fixed and set once in code, not bound. The TradingDirection icon is
        /// bound to TradeSide instead.
        /// </summary>
        protected override void ApplyStyles()
        {
            base.ApplyStyles();

            NetPnl.IconImageView.SetImageDrawableById(Resource.Drawable.img_currency_pair);
            Duration.IconImageView.SetImageDrawableById(Resource.Drawable.history_comment);
            Fees.IconImageView.SetImageDrawableById(Resource.Drawable.history_netpl);
            Volume.IconImageView.SetImageDrawableById(Resource.Drawable.img_volume);
            Pips.IconImageView.SetImageDrawableById(Resource.Drawable.img_licences);
        }

        /// <summary>
        /// Description texts are fixed localized strings. Volume is left out here because its
        /// description is bound to VolumeDisplayName.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();

            NetPnl.DescriptionLabel.Text = MobileStrings.NetPL;
            Pips.DescriptionLabel.Text = MobileStrings.PipsAsObjective;
            Duration.DescriptionLabel.Text = MobileStrings.Duration;
            Fees.DescriptionLabel.Text = MobileStrings.Fees;
            TradingDirection.DescriptionLabel.Text = MobileStrings.Direction;
        }

        /// <summary>
        /// The handler is added here and removed in OnLayoutDetachedFromWindow. Keeping this pair
        /// matched keeps a single subscription across repeated attach and detach.
        /// </summary>
        protected override void OnLayoutAttachedToWindow()
        {
            base.OnLayoutAttachedToWindow();

            ShareButton.Click += OnShareButtonClick;

            // The balloon overlay is handed to the chart only once the layout is attached.
            Chart.ClosingDealChartBalloons = ClosingDealChartBalloons;
        }

        /// <summary>
        /// Each property runs FindViewById on every access and caches nothing. If the id is missing
        /// from the layout, the lookup returns null.
        /// </summary>
        TextView SymbolNameLabel => FindViewById<TextView>(Resource.Id.SymbolNameLabel);
        ImageView ShareButton => FindViewById<ImageView>(Resource.Id.ShareButton);
        View TitleBackgroundView => FindViewById<View>(Resource.Id.TitleBackgroundView);
        TextView SymbolDescriptionLabel => FindViewById<TextView>(Resource.Id.SymbolDescriptionLabel);
        DealDetailsOneParameterWithIconView NetPnl => FindViewById<DealDetailsOneParameterWithIconView>(Resource.Id.NetPnl);
        DealDetailsOneParameterWithIconView Pips => FindViewById<DealDetailsOneParameterWithIconView>(Resource.Id.Pips);
        DealDetailsOneParameterWithIconView Duration => FindViewById<DealDetailsOneParameterWithIconView>(Resource.Id.Duration);
        DealDetailsOneParameterWithIconView Fees => FindViewById<DealDetailsOneParameterWithIconView>(Resource.Id.Fees);
        DealDetailsOneParameterWithIconView TradingDirection => FindViewById<DealDetailsOneParameterWithIconView>(Resource.Id.TradingDirection);
        DealDetailsOneParameterWithIconView Volume => FindViewById<DealDetailsOneParameterWithIconView>(Resource.Id.Volume);
        ConstraintLayout MainContainer => FindViewById<ConstraintLayout>(Resource.Id.MainContainer);
        ClosingDealChart Chart => FindViewById<ClosingDealChart>(Resource.Id.Chart);
        ClosingDealChartBalloons ClosingDealChartBalloons => FindViewById<ClosingDealChartBalloons>(Resource.Id.ClosingDealChartBalloons);
        ClosingDealDateTimeLineView ChartXAxis => FindViewById<ClosingDealDateTimeLineView>(Resource.Id.ChartXAxis);
        TextView TimeFrame => FindViewById<TextView>(Resource.Id.TimeFrame);

        /// <summary>
        /// Removing the handler here stops a reattach from adding a second one.
        /// </summary>
        protected override void OnLayoutDetachedFromWindow()
        {
            base.OnLayoutDetachedFromWindow();
            
            ShareButton.Click -= OnShareButtonClick;
        }

        /// <summary>
        /// The handler does nothing when there is no context or no bound view model. Otherwise it
        /// resolves the share service at click time and awaits ShareDeal with both values.
        /// </summary>
        private async void OnShareButtonClick(object sender, EventArgs e)
        {
            if (Context == null || DataContext == null)
                return;

            var shareService = Application.Resolver.Instance.Resolve<IDroidShareDealService>();

            await shareService.ShareDeal(Context, DataContext);
        }
    }
}
