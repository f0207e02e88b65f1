/*
 * Holds the same three bindings as the list-row chart, but with its own layout and child ids. Rois
 * and IsLive go to the canvas, and ExtremumViewModel becomes the extremum child's context.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;

using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;

using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart
{
    [Register("ctrader.RoiChartView")]
    public class RoiChartView
        : BindableConstraintView<RoiChartView, IRoiChartViewModel>
    {
        public RoiChartView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        /// <summary>
        /// These ids have to exist in the layout named by LayoutId. If one is missing, the lookup
        /// returns null and the binding has no target.
        /// </summary>
        private RoiChartCanvasView CanvasView => FindViewById<RoiChartCanvasView>(2131233145);
        private RoiExtremumView ExtremumView => FindViewById<RoiExtremumView>(2131233146);

        protected override int LayoutId => 2131427536;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<RoiChartView, IRoiChartViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindProperty(CanvasView, v => v.Rois, vm => vm.Rois)
                .BindProperty(CanvasView, v => v.IsLive, vm => vm.IsLive)
                .BindDataContext(ExtremumView, vm => vm.ExtremumViewModel);
        }
    }
}
