/*
 * Builds a shareable image of a closed deal. The view inflates its layout, is filled from a
 * closing-deal card view model, and is then rendered into one bitmap. FillViewWithValues writes
 * the QR code, the title, the broker logo, six parameter tiles and the chart inputs.
 * AdjustTextSizes evens out the tile text sizes, and DrawOnCanvas renders the chart area
 * separately before combining it with the rest of the view. Every child is found by id on each
 * access rather than held in fields.
 */
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Widget;
using AndroidX.Fragment.App;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Closing.Chart;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing;
using MvvmCross.Binding.Attributes;
using IDateTimeTransformationCalculator = Mobile.ViewModels.Chart.IDateTimeTransformationCalculator;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Closing
{
    public class SharedDealView : FrameLayout
    {
        /// <summary>
        /// A single pixel size shared by the x-axis text and the balloon text.
        /// </summary>
        private const int AxisAndBalloonsTextSizeInPixels = 30;
        /// <summary>
        /// Each description label is set to this fraction of the smallest value-label size.
        /// </summary>
        private const float DescriptionLabelsTextSizeRatio = 0.65f;

        public SharedDealView(Context context) : base(context)
        {
            // Attaches the inflated layout directly to this FrameLayout, so FindViewById on this
            // view can reach every child used below.
            LayoutInflater.From(context)?.Inflate(Resource.Layout.SharedDealLayout, this, true);
        }

        /// <summary>
        /// The steps touch separate children, so their order only affects which step runs first.
        /// FillChart ends by assigning the chart inputs that a later draw needs.
        /// </summary>
        public void FillViewWithValues(IDealDetailsClosingDealMapCardViewModel viewModel)
        {
            FillQrCode(viewModel);
            FillTitle(viewModel);
            FillBrokerLogo(viewModel);
            FillDealParameters(viewModel);
            FillChart(viewModel);
        }

        /// <summary>
        /// This reads the sizes the value labels already have, so it is meaningful only after they
        /// hold text and have been laid out.
        /// </summary>
        public void AdjustTextSizes()
        {
            TextView[] allLabels = {NetPnl.ValueLabel, Fees.ValueLabel, Pips.ValueLabel, TradingDirection.ValueLabel, Duration.ValueLabel, Volume.ValueLabel};

            // Finds the smallest current value-label size in pixels. For example, sizes of 36, 40
            // and 38 give 36.
            int smallestSize = allLabels.Select(tv => tv.TextSize).Min().ToInt();

            // All six value labels are limited to autosizing between smallest - 1 and smallest in
            // 1 px steps. With 36 that range is 35 to 36 px, so the labels end up the same size or
            // one pixel apart.
            allLabels.ForEach(tv => TextViewCompat.SetAutoSizeTextTypeUniformWithConfiguration(tv, smallestSize - 1, smallestSize, 1, (int) ComplexUnitType.Px));

            // With a smallest size of 36, the description labels get 0.65 × 36 = 23.4 px.
            float descriptionLabelsTextSize = DescriptionLabelsTextSizeRatio * smallestSize;

            new[] {NetPnl.DescriptionLabel, Fees.DescriptionLabel, Volume.DescriptionLabel}.ForEach(tv => tv.SetTextSize(ComplexUnitType.Px, descriptionLabelsTextSize));
        }

        private void FillQrCode(IDealDetailsClosingDealMapCardViewModel viewModel)
        {
            // The generator turns the share deeplink into raw pixel bytes for a 230 by 230 image.
            byte[] qrCodeByteArray = Core.Framework.Extension.Application.Resolver.Instance.Resolve<Mobile.Infrastructure.Services.QrCode.IQrCodeGenerator>().Generate(viewModel.DeeplinkToShare, 230, 230);
            Bitmap qrCodeBitmap = Bitmap.CreateBitmap(230, 230, Bitmap.Config.Argb8888);
            // ARGB_8888 stores 4 bytes per pixel, so the array must hold at least 230 × 230 × 4 =
            // 211,600 bytes. Otherwise CopyPixelsFromBuffer fails.
            qrCodeBitmap.CopyPixelsFromBuffer(Java.Nio.ByteBuffer.Wrap(qrCodeByteArray));
            QrCodeImage.SetImageBitmap(qrCodeBitmap);
        }

        private void FillTitle(IDealDetailsClosingDealMapCardViewModel viewModel)
        {
            SymbolNameLabel.Text = viewModel.SymbolName;
            SymbolDescriptionLabel.Text = viewModel.SymbolDescription;
            // The title background resource is chosen by trade side through the converter.
            TitleBackgroundView.SetBackgroundResource(TradeSideToDealColorResourceIdConverter.Instance.Convert(viewModel.TradeSide, null));
        }

        private void FillBrokerLogo(IDealDetailsClosingDealMapCardViewModel viewModel)
        {
            IBrokerLogoViewModel brokerLogo = viewModel.BrokerTitleViewModel.BrokerLogoViewModel;
            BrokerNameTextView.Text = viewModel.BrokerTitleViewModel.BrokerName;

            // The plain logo and the cross-broker container always show opposite visibility,
            // depending on the logo's IsVisible flag.
            BrokerLogoImage.Visibility = brokerLogo.IsVisible.ToInvertedViewState();
            CrossBrokerLogoImageContainer.Visibility = brokerLogo.IsVisible.ToViewState();

            // With a bitmap logo, the image is shown and the letter badge is hidden. Otherwise the
            // broker's first letter is shown over a background tinted with the broker colour.
            // Invisible keeps each hidden view's layout space.
            if (brokerLogo.PlatformImageWrapper is DroidBitmapBrokerLogo platformImageWrapper)
            {
                CrossBrokerLogoImage.SetImageBitmap(platformImageWrapper.Bitmap);
                CrossBrokerLogoImage.Visibility = ViewStates.Visible;
                CrossBrokerTextView.Visibility = ViewStates.Invisible;
                CrossBrokerTextViewBackgroundImage.Visibility = ViewStates.Invisible;
            }
            else
            {
                CrossBrokerTextView.Text = brokerLogo.FirstLetterOfBrokerTitle;
                ImageViewCompat.SetImageTintList(CrossBrokerTextViewBackgroundImage, ColorStateList.ValueOf(brokerLogo.Color.ToAndroidColor()));
                CrossBrokerLogoImage.Visibility = ViewStates.Invisible;
                CrossBrokerTextView.Visibility = ViewStates.Visible;
                CrossBrokerTextViewBackgroundImage.Visibility = ViewStates.Visible;
            }
        }

        private void FillDealParameters(IDealDetailsClosingDealMapCardViewModel viewModel)
        {
            Pips.ValueLabel.Text = viewModel.Pips;
            Fees.ValueLabel.Text = viewModel.Fees;
            Volume.ValueLabel.Text = viewModel.Volume;
            Volume.TitleLabel.Text = viewModel.VolumeDisplayName;
            NetPnl.ValueLabel.Text = viewModel.NetPnl;
            Duration.ValueLabel.Text = viewModel.Duration;
            TradingDirection.ValueLabel.Text = viewModel.TradingDirection;

            // Only the NetPnl, Fees and Volume tiles get descriptions, which are the currency or
            // unit. AdjustTextSizes resizes the same three.
            NetPnl.DescriptionLabel.Text = viewModel.NetPnlCurrency;
            Fees.DescriptionLabel.Text = viewModel.FeesCurrency;
            Volume.DescriptionLabel.Text = viewModel.VolumeUnit;

            Pips.TitleLabel.Text = MobileStrings.PipsAsObjective;
            Fees.TitleLabel.Text = MobileStrings.Fees;
            NetPnl.TitleLabel.Text = MobileStrings.NetPL;
            Duration.TitleLabel.Text = MobileStrings.Duration;
            TradingDirection.TitleLabel.Text = MobileStrings.Direction;

            NetPnl.IconImageView.SetImageDrawableById(Resource.Drawable.trade_icon_net_pl);
            Duration.IconImageView.SetImageDrawableById(Resource.Drawable.trade_icon_duration);
            Fees.IconImageView.SetImageDrawableById(Resource.Drawable.trade_icon_fees);
            Volume.IconImageView.SetImageDrawableById(Resource.Drawable.trade_icon_volume);
            Pips.IconImageView.SetImageDrawableById(Resource.Drawable.trade_icon_pips);

            // Pips and net P&L are coloured by sign. The direction tile's icon comes from the
            // trade side instead of a fixed drawable.
            Pips.ValueLabel.SetTextColor(BoolToPositiveOrNegativeColorConverter.Instance.Convert(viewModel.IsPipsPositive, null));
            NetPnl.ValueLabel.SetTextColor(BoolToPositiveOrNegativeColorConverter.Instance.Convert(viewModel.IsNetPnlPositive, null));
            TradingDirection.IconImageView.SetImageResource(TradeSideToDealImageIdConverter.Instance.Convert(viewModel.TradeSide, null));
        }

        private void FillChart(IDealDetailsClosingDealMapCardViewModel viewModel)
        {
            // The balloons are set to manual layout here, while the chart positions them itself
            // during its draw.
            ChartXAxis.TextSize = AxisAndBalloonsTextSizeInPixels;

            ClosingDealChartBalloons.TextSize = AxisAndBalloonsTextSizeInPixels;
            ClosingDealChartBalloons.NeedsManualLayout = true;

            // XAxis must be assigned before the Chart.XAxis lines below, because they dereference
            // it.
            Chart.XAxis = ChartXAxis;
            Chart.ClosingDealChartBalloons = ClosingDealChartBalloons;
            TimeFrame.Text = viewModel.ChartViewModel.TimeFrameDisplayName;
            Chart.DealHasProfit = viewModel.ChartViewModel.DealHasProfit;
            // Setting this to true calls Invalidate, which only schedules a redraw. The inputs
            // assigned after it in this same call are still in place for that draw.
            Chart.IsDataLoaded = viewModel.ChartViewModel.IsDataLoaded;
            Chart.TrendBarsCount = viewModel.ChartViewModel.TrendBarsCount;

            Chart.MinMax = viewModel.ChartViewModel.MinMax;
            Chart.XAxis.ViewPort = viewModel.ChartViewModel.ViewPort;
            Chart.XAxis.DateTimeTransformationCalculator = viewModel.ChartViewModel.DateTimeTransformationCalculator;

            Chart.TimeFrame = viewModel.ChartViewModel.TimeFrame;
            Chart.ViewPort = viewModel.ChartViewModel.ViewPort;
            Chart.UIThreadDataManager = viewModel.ChartViewModel.UIThreadDataManager;
            Chart.UserTimeOffsetService = viewModel.ChartViewModel.UserTimeOffsetService;
            Chart.DateTimeTransformationCalculator = viewModel.ChartViewModel.DateTimeTransformationCalculator;
            Chart.Points = viewModel.ChartViewModel.Points;
        }

        /// <summary>
        /// Returns null if the chart bitmap cannot be created. On success the chart container stays
        /// Invisible afterwards.
        /// </summary>
        public Bitmap DrawOnCanvas()
        {
            // The chart is captured first, while its container is still visible, because the next
            // step hides it.
            Bitmap chartBitmap = DrawChartOnSeparateCanvas();
            if (chartBitmap == null)
                return null;

            HideChart();
            return DrawRemainingViewAndChartOnOneCanvas(chartBitmap);
        }

        private Bitmap DrawChartOnSeparateCanvas()
        {
            // ChartContainer must already have a non-zero width and height, because
            // Bitmap.CreateBitmap rejects zero sizes.
            Bitmap chartBitmap = Bitmap.CreateBitmap(ChartContainer.Width, ChartContainer.Height, Bitmap.Config.Argb8888);

            if (chartBitmap == null)
                return null;

            var canvasWithChart = new Canvas(chartBitmap);
            // Drawing the container onto this canvas renders the chart, axis and balloons into the
            // separate bitmap.
            ChartContainer.Draw(canvasWithChart);
            return chartBitmap;
        }

        private void HideChart()
        {
            ChartContainer.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// Draws the whole view with the chart area hidden, then paints the earlier chart bitmap at
        /// the container's X and Y. Those coordinates are relative to the container's parent, so
        /// they line up when that parent is this view.
        /// </summary>
        private Bitmap DrawRemainingViewAndChartOnOneCanvas(Bitmap chartBitmap)
        {
            Bitmap bitmapWithAllLayouts = Bitmap.CreateBitmap(Width, Height, Bitmap.Config.Argb8888);

            if (bitmapWithAllLayouts == null)
                return null;

            var canvasWithEverything = new Canvas(bitmapWithAllLayouts);
            Draw(canvasWithEverything);
            canvasWithEverything.DrawBitmap(chartBitmap, ChartContainer.GetX(), ChartContainer.GetY(), new Paint());

            return bitmapWithAllLayouts;
        }

        /// <summary>
        /// These accessors hold no references and call FindViewById on every read.
        /// </summary>
        private TextView SymbolNameLabel => FindViewById<TextView>(Resource.Id.SymbolNameLabel);

        private TextView SymbolDescriptionLabel => FindViewById<TextView>(Resource.Id.SymbolDescriptionLabel);

        private View TitleBackgroundView => FindViewById<View>(Resource.Id.TopRoundedBackgroundView);

        private SharedDealOneParameterWithIconView NetPnl => FindViewById<SharedDealOneParameterWithIconView>(Resource.Id.NetPnlView);

        private SharedDealOneParameterWithIconView Pips => FindViewById<SharedDealOneParameterWithIconView>(Resource.Id.PipsView);

        private SharedDealOneParameterWithIconView Duration => FindViewById<SharedDealOneParameterWithIconView>(Resource.Id.DurationView);

        private SharedDealOneParameterWithIconView Fees => FindViewById<SharedDealOneParameterWithIconView>(Resource.Id.FeesView);

        private SharedDealOneParameterWithIconView TradingDirection => FindViewById<SharedDealOneParameterWithIconView>(Resource.Id.DirectionView);

        private SharedDealOneParameterWithIconView Volume => FindViewById<SharedDealOneParameterWithIconView>(Resource.Id.VolumeView);

        private TextView BrokerNameTextView => FindViewById<TextView>(Resource.Id.BrokerNameTextView);

        private ImageView QrCodeImage => FindViewById<ImageView>(Resource.Id.QrCodeImage);

        private ImageView BrokerLogoImage => FindViewById<ImageView>(Resource.Id.BrokerLogoImage);

        private ImageView CrossBrokerLogoImage => FindViewById<ImageView>(Resource.Id.CrossBrokerLogoImage);

        private ImageView CrossBrokerTextViewBackgroundImage => FindViewById<ImageView>(Resource.Id.CrossBrokerTextViewBackgroundImage);

        private TextView CrossBrokerTextView => FindViewById<TextView>(Resource.Id.CrossBrokerTextView);

        /// <summary>
        /// The chart, balloons and axis sit inside ChartContainer, which DrawChartOnSeparateCanvas
        /// renders as a whole.
        /// </summary>
        private ClosingDealChart Chart => FindViewById<ClosingDealChart>(Resource.Id.Chart);

        private ClosingDealChartBalloons ClosingDealChartBalloons => FindViewById<ClosingDealChartBalloons>(Resource.Id.ClosingDealChartBalloons);

        private ClosingDealDateTimeLineView ChartXAxis => FindViewById<ClosingDealDateTimeLineView>(Resource.Id.ChartXAxis);

        private TextView TimeFrame => FindViewById<TextView>(Resource.Id.TimeFrame);

        private View ChartContainer => FindViewById<View>(Resource.Id.ChartContainer);

        private View CrossBrokerLogoImageContainer => FindViewById<View>(Resource.Id.CrossBrokerImageContainer);
    }
}
