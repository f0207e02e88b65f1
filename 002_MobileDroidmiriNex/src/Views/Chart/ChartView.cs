/*
 * Hosts the chart's panel area and an invalid-data warning strip. It hands the view model's main
 * panel and indicator panels to ChartPanelsView, and binds the warning's visibility, background
 * and text color to the view model. Panel values are pushed directly in Prebind and are then kept
 * current through one-way bindings. When an initialized view model arrives, a SizeController is
 * built over this view and the view model's SizeProvider. It is disposed on detach or before the
 * next view model takes over. Android size changes are re-announced through SizeChanged, and Width
 * and Height are exposed through IViewWithSize.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Indicators.Panels;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Instrumentation.Collections;
using MvvmCross.Binding.BindingContext;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Color = Android.Graphics.Color;

namespace Mobile.Droid.miriNex.Views.Chart
{
    /// <summary>
    /// Registers the managed type under this Java name so layouts can reference it as
    /// mirinex.ChartView.
    /// </summary>
    [global::Android.Runtime.Register("mirinex.ChartView")]
    public class ChartView : ChartViewWithInnerControllers<ChartView, IChartViewModel>, IViewWithSize, IView
    {
        /// <summary>
        /// Holds a controller only while an initialized view model is attached, and is null
        /// otherwise.
        /// </summary>
        private SizeController _sizeController;

        #region Constructors
        public ChartView(Context context)
            : base(context)
        {
        }
        public ChartView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
        #endregion
        #region Properties
        protected override int LayoutId => Resource.Layout.chart_view;
        /// <summary>
        /// These views are looked up in the inflated layout on each access, so they can only be
        /// used after inflation.
        /// </summary>
        private ChartPanelsView ChartPanelsView => FindViewById<ChartPanelsView>(Resource.Id.chart_panels);
        private TextView InvalidDataTextView => FindViewById<TextView>(Resource.Id.invalidDataWarningTextView);
        private LinearLayout InvalidDataWarning => FindViewById<LinearLayout>(Resource.Id.invalidDataWarning);
        #endregion
        #region Methods
        public override BindMode Prebind(IChartViewModel viewModel)
        {
            base.Prebind(viewModel);
            // Assigns the panel view models before the bindings exist so ChartPanelsView has them
            // at once; the bindings in CreateBindings set the same members again when the view
            // model's values change.
            ChartPanelsView.MainPanelViewModel = viewModel.PanelsCollectionViewModel.MainPanelViewModel;
            ChartPanelsView.Indicators = viewModel.PanelsCollectionViewModel.IndicatorPanels;

            return BindMode.Normal;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartView, IChartViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            bindingSet.BindOneWayNullifyOnDispose(ChartPanelsView, (ChartPanelsView v, IMainPanelViewModel value) => { v.MainPanelViewModel = value; }, vm => vm.PanelsCollectionViewModel.MainPanelViewModel);
            bindingSet.BindOneWayNullifyOnDispose(ChartPanelsView, (ChartPanelsView v, ObservableCollectionWithAsserts<IIndicatorPanelViewModel> value) => { v.Indicators = value; }, vm => vm.PanelsCollectionViewModel.IndicatorPanels);

            bindingSet.BindVisibility(InvalidDataWarning, vm => vm.HasInvalidDataError);
            bindingSet.BindBackgroundToPclColor(InvalidDataWarning, vm => vm.ColorsViewModel.Configuration.Background);
            bindingSet.BindTextColor(InvalidDataTextView, vm => vm.ColorsViewModel.Configuration.InvalidDataWarningTextColor, PclColorToAndroidColorConverter.Instance);
        }

        protected override void OnLayoutDetachedFromWindow()
        {
            base.OnLayoutDetachedFromWindow();
            DisposeControllersIfNeeded();
        }

        protected override Task CreateControllersIfPossible(IChartViewModel newViewModel)
        {
            // With no view model, or one that is not yet Initialized, no SizeController is made;
            // the next data context change runs this check again.
            if (newViewModel == null || newViewModel.Initialized== false)
            {
                return Task.CompletedTask;
            }

            _sizeController = new SizeController(this, newViewModel.SizeProvider);

            return Task.CompletedTask;
        }

        protected override void OnSizeChanged(int width, int height, int oldWidth, int oldHeight)
        {
            base.OnSizeChanged(width, height, oldWidth, oldHeight);

            SizeChanged.Raise();
        }

        protected override void DisposeControllersIfNeeded()
        {
            // Clearing the field turns any repeated call into a no-op, such as the base class
            // disposing on detach followed by the call here.
            _sizeController?.Dispose();
            _sizeController = null;
        }

        protected override void Localize()
        {
            base.Localize();

            InvalidDataTextView.Text = MobileStrings.ChartViewModel_InvalidChartDataMessage;
        }
        #endregion
        #region IViewWithSize
        /// <summary>
        /// These explicit implementations expose the Android view's current pixel size to
        /// IViewWithSize users.
        /// </summary>
        int IViewWithSize.Width => Width;
        int IViewWithSize.Height => Height;
        #endregion

        #region Delegates
        public event Action SizeChanged;
        #endregion
    }
}
