/*
 * Shows one BBSP level as a line view plus a details label, inside a bindable constraint layout
 * inflated from bbsp_detailed_level. When bindings are created, the whole level view model becomes
 * the line view's data context. Six of its values (panel context, level type, price, formatted
 * pips, title and tap command) are pushed one way into the details view, so both children draw the
 * same level.
 */
using Android.Content;
using Android.OS;
using Android.Util;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Binding.BindingContext;
using Mobile.ViewModels.Chart.Targets.Bbsp.Levels;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.Bbsp
{
    public class BbspDetailedLevelView : BindableConstraintView<BbspDetailedLevelView, IBbspLevelViewModel>
    {
        protected override int LayoutId => Resource.Layout.bbsp_detailed_level;

        /// <summary>
        /// Code-only constructor; passes a null attribute set, so no XML attributes are applied.
        /// </summary>
        public BbspDetailedLevelView(Context context)
            : base(context, null)
        {
        }

        public BbspDetailedLevelView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        protected override void CreateBindings(
            MvxFluentBindingDescriptionSet<BbspDetailedLevelView, IBbspLevelViewModel> bindingSet)
        {
            // Base bindings are set up before the child bindings are added to the same set.
            base.CreateBindings(bindingSet);

            // The panel context binding uses the nullify-on-dispose variant, and its target
            // property on BbspLineDetailsView is also marked MvxSetToNullAfterBinding. A null
            // panel context makes that view unhook its price transformation listener.
            bindingSet.BindDataContext(BbspLineLevelView, vm => vm)
                .BindOneWayNullifyOnDispose(BbspLineDetailsView, (v, value) => v.PanelContext = value, vm => vm.PanelContext)
                .BindOneWay(BbspLineDetailsView, (v, value) => v.LevelType = value, vm => vm.LevelType)
                .BindOneWay(BbspLineDetailsView, (v, value) => v.Price = value, vm => vm.Price)
                .BindOneWay(BbspLineDetailsView, (v, value) => v.Pips = value, vm => vm.FormattedPips)
                .BindOneWay(BbspLineDetailsView, (v, value) => v.Title = value, vm => vm.Title)
                .BindOneWay(BbspLineDetailsView, (v, value) => v.TapCommand = value, vm => vm.TapCommand);
        }

        /// <summary>
        /// Looked up with FindViewById on every access and not cached, so it reflects the inflated
        /// layout at call time.
        /// </summary>
        private BbspLineLevelView BbspLineLevelView => FindViewById<BbspLineLevelView>(Resource.Id.bbspLineLevelView);

        private BbspLineDetailsView BbspLineDetailsView =>
            FindViewById<BbspLineDetailsView>(Resource.Id.bbspLineDetailsView);
    }
}
