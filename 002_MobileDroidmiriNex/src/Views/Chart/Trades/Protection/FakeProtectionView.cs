/*
 * Hosts one FakeProtectionDetailsView inside a bindable frame layout and feeds it from an
 * IChartProtectionViewModel. The base class calls AddSubviews to create the child and
 * CreateBindings to wire it up, so the bindings target the child created here. RemoveSubviews
 * detaches the child and disposes it.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Common.Domain.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.Trades;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Protection
{
    public class FakeProtectionView : BindableFrameLayout<FakeProtectionView, IChartProtectionViewModel>
    {
        public FakeProtectionView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        private FakeProtectionDetailsView FakeProtectionDetailsView { get; set; }

        protected override InflatePriority InflatePriority => InflatePriority.Chart;

        protected override void AddSubviews()
        {
            // With no Context, no child is created, and the bindings below receive a null target.
            if (Context == null)
            {
                return;
            }

            FakeProtectionDetailsView = new FakeProtectionDetailsView(Context, null);
            AddView(FakeProtectionDetailsView);
        }

        protected override void RemoveSubviews()
        {
            RemoveView(FakeProtectionDetailsView);
            FakeProtectionDetailsView?.Dispose();
        }

        /// <summary>
        /// Inputs flow one way from the view model into the child. Bounds and DirtyPrice are
        /// handled by helpers that take the whole view model, and the background colour is
        /// converted to an Android colour on the way.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<FakeProtectionView, IChartProtectionViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindBounds(vm => vm, FakeProtectionDetailsView)
                .BindOneWayNullifyOnDispose(vm => vm.PanelContext, FakeProtectionDetailsView, (v, value) => { v.PanelContext = value; })
                .BindOneWay(vm => vm.DirectionCoefficient, FakeProtectionDetailsView, (v, value) => { v.DirectionCoefficient = value; })
                .BindProtectionDirtyPrice(vm => vm, FakeProtectionDetailsView)
                .BindOneWay(vm => vm.EntryPrice, FakeProtectionDetailsView, (v, value) => { v.EntryPrice = value; })
                .BindOneWay(vm => vm.ProtectionDetails.Title, FakeProtectionDetailsView, (v, value) => { v.Title = value; })
                .BindOneWay(vm => vm.ColorsViewModel.Configuration.Background, FakeProtectionDetailsView, (v, value) => { v.BackgroundColor = value.ToAndroidColor(); });
        }
    }
}
