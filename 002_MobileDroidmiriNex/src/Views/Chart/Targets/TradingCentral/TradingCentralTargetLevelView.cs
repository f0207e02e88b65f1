/*
 * Composite view for a target level that inflates a layout holding a line view and a details label
 * and wires both to one target wrapper view model. The line view receives the whole wrapper as its
 * DataContext and binds itself. The details view is fed individual values through one-way
 * bindings: panel context, level type, price, pips text and the action-sheet command.
 */
using Android.Content;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Levels;
using MvvmCross.Binding.BindingContext;
using View = Mobile.Droid.miriNex.Views.Controls.BindableConstraintView<Mobile.Droid.miriNex.Views.Chart.Targets.TradingCentral.TradingCentralTargetLevelView, Mobile.ViewModels.Chart.Targets.TradingCentral.Levels.TradingCentralTargetLevelWrapperViewModel>;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.TradingCentral
{
    public class TradingCentralTargetLevelView : View
    {
        private TradingCentralTargetLineLevelView TargetLineLevelView => FindViewById<TradingCentralTargetLineLevelView>(Resource.Id.targetLineLevelView);
        private TradingCentralTargetLineDetailsView TargetLineDetailsView => FindViewById<TradingCentralTargetLineDetailsView>(Resource.Id.targetLineDetailsView);

        protected override int LayoutId { get; } = Resource.Layout.partial_chart_trading_central_target;

        public TradingCentralTargetLevelView(Context context) : base(context, null)
        {
        }

        public TradingCentralTargetLevelView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<TradingCentralTargetLevelView, TradingCentralTargetLevelWrapperViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindDataContext(TargetLineLevelView, vm => vm);

            bindingSet.BindOneWayNullifyOnDispose(TargetLineDetailsView, (v, value) => v.PanelContext = value, vm => vm.PanelContext);
            bindingSet.BindOneWay(TargetLineDetailsView, (v, value) => v.TradingCentralLevelType = value, vm => vm.TradingCentralLevelViewModel.TradingCentralLevelType);
            bindingSet.BindOneWay(TargetLineDetailsView, (v, value) => v.Price = value, vm => vm.TradingCentralLevelViewModel.Price);
            // The label shows the wrapper's PipsWithTitle string, and a tap on it runs
            // ShowActionSheetCommand through SelectCommand.
            bindingSet.BindOneWay(TargetLineDetailsView, (v, value) => v.Pips = value, vm => vm.PipsWithTitle);
            bindingSet.BindOneWay(TargetLineDetailsView, (v, value) => v.SelectCommand = value, vm => vm.ShowActionSheetCommand);
        }
    }
}
