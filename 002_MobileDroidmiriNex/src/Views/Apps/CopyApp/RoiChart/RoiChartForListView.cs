/*
 * Shows a return-on-investment chart inside a list row. A canvas child draws the Rois series and
 * reflects the IsLive flag from an IRoiChartViewModel. An extremum child takes its own data
 * context from the same view model. The bindings are declared in CreateBindings after the base
 * class has added its own.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart
{
    /// <summary>
    /// The Register name lets Android layout XML refer to this class under that Java type name.
    /// </summary>
    [Register("ctrader.RoiChartForListView")]
    public class RoiChartForListView : BindableConstraintView<RoiChartForListView, IRoiChartViewModel>
    {
        #region Constructors

        public RoiChartForListView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// This property is expression-bodied, so FindViewById runs again on every access instead
        /// of caching the child view.
        /// </summary>
        private RoiExtremumView ExtremumView => FindViewById<RoiExtremumView>(2131233142);

        private RoiChartCanvasView CanvasView => FindViewById<RoiChartCanvasView>(2131233141);

        #endregion

        #region Overrides of BindableConstraintView<RoiChartForListView, IRoiChartViewModel>

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<RoiChartForListView, IRoiChartViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The extremum child gets ExtremumViewModel as its whole data context, so its own
            // bindings resolve against that nested object rather than against this view model.
            bindingSet
                .BindProperty(CanvasView, v => v.Rois, vm => vm.Rois)
                .BindProperty(CanvasView, v => v.IsLive, vm => vm.IsLive)
                .BindDataContext(ExtremumView, vm => vm.ExtremumViewModel);
        }

        protected override int LayoutId => 2131427535;

        #endregion
    }
}
