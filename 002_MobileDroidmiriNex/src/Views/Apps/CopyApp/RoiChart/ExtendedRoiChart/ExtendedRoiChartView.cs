/*
 * Builds a chart from a layout that holds a canvas, an X axis, a Y axis and two percentage labels,
 * and binds them to the view model. One canvas context is shared by the canvas and both axes, so
 * all three convert dates and values to pixels with the same transformations. Each extremum's date
 * and ROI value is turned into a pixel point through that context. That point both places the dot
 * on the canvas and sets the matching label's position. Positioning runs again when the context
 * updates, when a label's text or layout changes, and when a bound extremum changes. Axis label
 * positions are forwarded to the canvas as grid lines. Handlers are attached when the layout
 * attaches to the window and removed when it detaches.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using JetBrains.Annotations;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart.ExtendedRoiChart.Axes;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart.ExtendedRoiChart
{
    [Register("mirinex." + nameof(ExtendedRoiChartView))]
    public class ExtendedRoiChartView : BindableConstraintView<ExtendedRoiChartView, IRoiChartWithAxesViewModel>
    {
        /// <summary>
        /// This single instance is handed to the canvas and to both axes in OnCanvasUpdated, and
        /// its Updated event is what triggers repositioning.
        /// </summary>
        private readonly ICanvasContext _canvasContext = new CanvasContext();
        private Common.Domain.Copy.Roi.Roi _roiMaximumExtremum;
        private Common.Domain.Copy.Roi.Roi _roiMinimumExtremum;

        protected override int LayoutId => Resource.Layout.RoiChartWithAxes;
        
        public ExtendedRoiChartView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        [UsedImplicitly]
        public Common.Domain.Copy.Roi.Roi RoiMinimumExtremum
        {
            get => _roiMinimumExtremum;
            // Set by the binding to MinimumExtremumViewModel.Roi. The label is positioned first
            // and visibility is updated afterwards.
            set
            {
                _roiMinimumExtremum = value;
                UpdateMinimumExtremum();
                UpdateExtremumsVisibility();
            }
        }

        [UsedImplicitly]
        public Common.Domain.Copy.Roi.Roi RoiMaximumExtremum
        {
            get => _roiMaximumExtremum;
            // Set by the binding to MaximumExtremumViewModel.Roi, with the same steps as the
            // minimum setter.
            set
            {
                _roiMaximumExtremum = value;
                UpdateMaximumExtremum();
                UpdateExtremumsVisibility();
            }
        }

        protected override void CreateBindings(
            MvxFluentBindingDescriptionSet<ExtendedRoiChartView, IRoiChartWithAxesViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            // Rois and IsLive go to the canvas, which recalculates its own min/max from the Rois
            // values.
            bindingSet.BindProperty(CanvasView,               v => v.Rois,            vm => vm.Rois,             MvxBindingMode.Default);
            bindingSet.BindProperty(CanvasView,               v => v.IsLive,          vm => vm.IsLive,           MvxBindingMode.Default);
            bindingSet.BindProperty(XAxis,                    v => v.MinMax,          vm => vm.AxisXViewModel.MinMax, MvxBindingMode.Default);
            bindingSet.BindProperty(YAxis,                    v => v.FormatText,      vm => vm.AxisYViewModel.FormatText, MvxBindingMode.Default);
            bindingSet.BindProperty(YAxis,                    v => v.MinMax,         vm => vm.AxisYViewModel.MinMax, MvxBindingMode.Default);

            // Text, text colour and background of each label come from the same percentage value,
            // each through a different converter.
            bindingSet.BindText(MinimumExtremumTextView,      vm => vm.MinimumExtremumViewModel.Value, RoiValueInPercentToFormattedStringConverter.Instance);
            bindingSet.BindTextColor(MinimumExtremumTextView, vm => vm.MinimumExtremumViewModel.Value, RoiValueInPercentToColorConverter.Instance);
            bindingSet.BindBackgroundResourceId(MinimumExtremumTextView, vm => vm.MinimumExtremumViewModel.Value, RoiValueInPercentToBackgroundDrawableConverter.Instance);
            bindingSet.BindText(MaximumExtremumTextView,      vm => vm.MaximumExtremumViewModel.Value, RoiValueInPercentToFormattedStringConverter.Instance);
            bindingSet.BindTextColor(MaximumExtremumTextView, vm => vm.MaximumExtremumViewModel.Value, RoiValueInPercentToColorConverter.Instance);
            bindingSet.BindBackgroundResourceId(MaximumExtremumTextView, vm => vm.MaximumExtremumViewModel.Value, RoiValueInPercentToBackgroundDrawableConverter.Instance);
            
            // Binding to this view's own properties routes each extremum's Roi through the setters
            // above, and those setters do the pixel placement.
            bindingSet.BindProperty(this, v => v.RoiMinimumExtremum, vm => vm.MinimumExtremumViewModel.Roi, MvxBindingMode.Default);
            bindingSet.BindProperty(this, v => v.RoiMaximumExtremum, vm => vm.MaximumExtremumViewModel.Roi, MvxBindingMode.Default);
        }

        private void UpdateExtremumsVisibility()
        {
            var frameLayout = ExtremumFrameLayout;
            if (frameLayout == null)
            {
                return;
            }
            // The label frame is shown when at least one extremum is non-default, and is set to
            // Gone only when both are default.
            var isExtremumSet = !RoiMaximumExtremum.IsDefault() || !RoiMinimumExtremum.IsDefault();
            frameLayout.Visibility = isExtremumSet ? ViewStates.Visible : ViewStates.Gone;
            frameLayout.Invalidate();
            Invalidate();
        }

        private void UpdateMinimumExtremum()
        {
            var canvasView = CanvasView;
            var textView = MinimumExtremumTextView;
            // Returns early while the extremum is default or the views can't be found yet. In that
            // case the previous label position and dot stay in place.
            if (RoiMinimumExtremum.IsDefault() || canvasView == null || textView == null)
            {
                return;
            }
            
            var dateTimeTransformation = _canvasContext.DateTimeTransformation;
            var yTransformation = _canvasContext.YTransformation;
            
            // The transformations stay null until the shared context supplies them. Without them
            // there is no way to map a date or value to pixels.
            if (dateTimeTransformation == null || yTransformation == null)
            {
                return;
            }
            
            var x = dateTimeTransformation.GetPixelByDateTime(RoiMinimumExtremum.DateTime);
            var y = yTransformation.GetPixelByPrice(RoiMinimumExtremum.RoiValueInPercent);
            // The calculator receives the label size and the canvas size, the latter in the order
            // height and then width. It also gets two margins, 4 and 2, converted with ToPixels.
            // Because label sizes are 0 before the first layout, a later LayoutChange has to run
            // this again.
            var position = ExtremumLabelPositionCalculator.CalculateLabelPositionForMinimumExtremum(
                x, y, textView.Width, textView.Height, canvasView.Height, canvasView.Width, 4d.ToPixels(), 2d.ToPixels());
            
            SetLabelPosition(textView, position.X, position.Y);
            
            canvasView.SetMinimumExtremum(x, y);
        }

        private void UpdateMaximumExtremum()
        {
            var canvasView = CanvasView;
            var textView = MaximumExtremumTextView;
            if (RoiMaximumExtremum.IsDefault() || canvasView == null || textView == null)
            {
                return;
            }
            
            var dateTimeTransformation = _canvasContext.DateTimeTransformation;
            var yTransformation = _canvasContext.YTransformation;
            
            if (dateTimeTransformation == null || yTransformation == null)
            {
                return;
            }
            
            var x = dateTimeTransformation.GetPixelByDateTime(RoiMaximumExtremum.DateTime);
            var y = yTransformation.GetPixelByPrice(RoiMaximumExtremum.RoiValueInPercent);
            // Same as the minimum path, but uses the calculator's maximum placement.
            var position = ExtremumLabelPositionCalculator.CalculateLabelPositionForMaximumExtremum(
                x, y, textView.Width, textView.Height, canvasView.Height, canvasView.Width, 4d.ToPixels(), 2d.ToPixels());
            
            SetLabelPosition(textView, position.X, position.Y);
            
            canvasView.SetMaximumExtremum(x, y);
        }

        /// <summary>
        /// Translation shifts the label relative to where the layout placed it, so moving it does
        /// not need a new layout pass.
        /// </summary>
        private static void SetLabelPosition(View view, float x, float y)
        {
            view.TranslationX = x;
            view.TranslationY = y;
        }

        protected override void OnLayoutAttachedToWindow()
        {
            base.OnLayoutAttachedToWindow();
            
            // Runs once before subscribing so the children get the context and the labels are
            // placed straight away, without waiting for the first Updated event.
            OnCanvasUpdated();
            _canvasContext.Updated += OnCanvasUpdated;
            XAxis.LabelPositionsChanged += OnXAxisLabelPositionsChanged;
            YAxis.LabelPositionsChanged += OnYAxisLabelPositionsChanged;
            // Changes to a label's size or text alter its width and height, which are inputs to
            // the position calculation, so both events trigger repositioning.
            MinimumExtremumTextView.LayoutChange += OnExtremumLayoutChanged;
            MaximumExtremumTextView.LayoutChange += OnExtremumLayoutChanged;
            MinimumExtremumTextView.TextChanged += OnExtremumTextChanged;
            MaximumExtremumTextView.TextChanged += OnExtremumTextChanged;
        }

        private void OnExtremumTextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateExtremums();
        }

        private void OnExtremumLayoutChanged(object sender, View.LayoutChangeEventArgs e)
        {
            UpdateExtremums();
        }

        /// <summary>
        /// Calls SetCanvasContext on each child every time the context updates. The canvas
        /// invalidates itself on each call.
        /// </summary>
        private void OnCanvasUpdated()
        {
            var canvasView = CanvasView;
            var xAxis = XAxis;
            var yAxis = YAxis;
            if (canvasView == null || xAxis == null || yAxis == null)
            {
                return;
            }

            canvasView.SetCanvasContext(_canvasContext);
            xAxis.SetCanvasContext(_canvasContext);
            yAxis.SetCanvasContext(_canvasContext);
            UpdateExtremums();
        }

        /// <summary>
        /// Both extremums are placed before visibility is decided, so the frame is shown only after
        /// the labels have been positioned.
        /// </summary>
        private void UpdateExtremums()
        {
            UpdateMinimumExtremum();
            UpdateMaximumExtremum();
            UpdateExtremumsVisibility();
        }

        private void OnXAxisLabelPositionsChanged()
        {
            // The X axis label positions become the canvas's vertical grid lines.
            CanvasView.SetVerticalLines(XAxis.LabelPositions);
        }

        private void OnYAxisLabelPositionsChanged()
        {
            CanvasView.SetHorizontalLines(YAxis.LabelPositions);
        }

        /// <summary>
        /// Removes every handler added in OnLayoutAttachedToWindow, so attaching again does not
        /// subscribe twice.
        /// </summary>
        protected override void OnLayoutDetachedFromWindow()
        {
            _canvasContext.Updated -= OnCanvasUpdated;
            XAxis.LabelPositionsChanged -= OnXAxisLabelPositionsChanged;
            YAxis.LabelPositionsChanged -= OnYAxisLabelPositionsChanged;
            MinimumExtremumTextView.LayoutChange -= OnExtremumLayoutChanged;
            MaximumExtremumTextView.LayoutChange -= OnExtremumLayoutChanged;
            MinimumExtremumTextView.TextChanged -= OnExtremumTextChanged;
            MaximumExtremumTextView.TextChanged -= OnExtremumTextChanged;
            base.OnLayoutDetachedFromWindow();
        }

        /// <summary>
        /// Each access looks the view up again with FindViewById and can return null before the
        /// layout is inflated. That is why the update methods check for null.
        /// </summary>
        private ExtendedRoiChartCanvasView CanvasView => FindViewById<ExtendedRoiChartCanvasView>(Resource.Id.extendedRoiChartCanvasView);
        
        private RoiChartXAxis XAxis => FindViewById<RoiChartXAxis>(Resource.Id.xAxisRoiChart);
        
        private RoiChartYAxis YAxis => FindViewById<RoiChartYAxis>(Resource.Id.yAxisRoiChart);
        
        private FrameLayout ExtremumFrameLayout => FindViewById<FrameLayout>(Resource.Id.extremumPointsFrameLayout);
        
        private TextView MinimumExtremumTextView => FindViewById<TextView>(Resource.Id.minimumExtremumPercentageTextView);
        
        private TextView MaximumExtremumTextView => FindViewById<TextView>(Resource.Id.maximumExtremumPercentageTextView);
    }
}
