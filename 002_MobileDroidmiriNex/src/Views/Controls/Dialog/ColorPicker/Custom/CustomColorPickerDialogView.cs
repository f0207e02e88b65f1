/*
 * Inflates the custom colour picker layout and wires its child views to
 * ICustomColorPickerDialogViewModel through its ColorPickerViewModel and ColorAreaViewModel. Each
 * recently used circle gets a colour view model as its data context, while the area, selector and
 * scale views receive single properties. The selector position and scale position flow both ways,
 * so touches on those views update the view model. Localize sets the caption above the recent
 * colours.
 */
namespace Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Custom
{
    using Android.Content;
    using Android.Util;
    using Android.Widget;
    using Core.Framework.Extension.Chart;
    using Core.Framework.Extension.System;
    using Mobile.Droid.miriNex.Extensions;
    using Mobile.Droid.ViewModels.ViewModels.ColorPicker.Custom;
    using Mobile.LocalizedStrings;
    using Mobile.ViewModels.Controls.ColorPicker;
    using Mobile.ViewModels.Controls.ColorPicker.Custom.Models;
    using global::MvvmCross.Binding.BindingContext;

    public class CustomColorPickerDialogView : BindableConstraintView<CustomColorPickerDialogView, ICustomColorPickerDialogViewModel>
    {
        public CustomColorPickerDialogView(Context context) : base(context, null)
        {
        }

        public CustomColorPickerDialogView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        /// <summary>
        /// Layout whose child ids are looked up in CreateBindings; every FindViewById there depends
        /// on it.
        /// </summary>
        protected override int LayoutId => Resource.Layout.dialog_color_picker_custom;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<CustomColorPickerDialogView, ICustomColorPickerDialogViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            var lastUsedColorCircleView1 = FindViewById<ColorCircleView>(Resource.Id.lastUsedColorCircleView1);
            var lastUsedColorCircleView2 = FindViewById<ColorCircleView>(Resource.Id.lastUsedColorCircleView2);
            var lastUsedColorCircleView3 = FindViewById<ColorCircleView>(Resource.Id.lastUsedColorCircleView3);
            var lastUsedColorCircleView4 = FindViewById<ColorCircleView>(Resource.Id.lastUsedColorCircleView4);
            var lastUsedColorCircleView5 = FindViewById<ColorCircleView>(Resource.Id.lastUsedColorCircleView5);
            var colorAreaView = FindViewById<ColorAreaView>(Resource.Id.colorAreaView);
            var colorSelectorView = FindViewById<ColorSelectorView>(Resource.Id.colorSelectorView);
            var colorScaleView = FindViewById<ColorScaleView>(Resource.Id.colorScaleView);

            // Each circle's data context becomes one ColorViewModel, so the bindings inside
            // ColorCircleView resolve against that model. MainColor, CurrentColor and ColorScale
            // go one way to the views, while CirclePosition and the scale Position are two-way and
            // are picked up through their change events.
            bindingSet
                .BindDataContext(lastUsedColorCircleView1, model => model.ColorPickerViewModel.ColorViewModel1)
                .BindDataContext(lastUsedColorCircleView2, model => model.ColorPickerViewModel.ColorViewModel2)
                .BindDataContext(lastUsedColorCircleView3, model => model.ColorPickerViewModel.ColorViewModel3)
                .BindDataContext(lastUsedColorCircleView4, model => model.ColorPickerViewModel.ColorViewModel4)
                .BindProperty(colorAreaView, view => view.MainColor, model => model.ColorPickerViewModel.ColorAreaViewModel.MainColor)
                .BindProperty(colorSelectorView, view => view.CurrentColor, model => model.ColorPickerViewModel.ColorAreaViewModel.CurrentColor)
                .BindProperty(colorScaleView, view => view.Colors, model => model.ColorPickerViewModel.ColorAreaViewModel.ColorScale)
                .BindProperty(colorSelectorView, view => view.CirclePosition, model => model.ColorPickerViewModel.ColorAreaViewModel.ColorAreaPosition, global::MvvmCross.Binding.MvxBindingMode.TwoWay)
                .BindProperty(colorScaleView, view => view.Position, model => model.ColorPickerViewModel.ColorAreaViewModel.ColorScalePosition, global::MvvmCross.Binding.MvxBindingMode.TwoWay);

            // The fifth circle is bound only when the inflated layout contains it, since
            // FindViewById returns null otherwise.
            if (lastUsedColorCircleView5 != null)
            {
                bindingSet
                    .BindDataContext(lastUsedColorCircleView5, model => model.ColorPickerViewModel.ColorViewModel5);
            }
        }

        protected override void Localize()
        {
            base.Localize();
            // The recent-colours TextView must exist in the layout, because the lookup result is
            // used without a null check.
            FindViewById<TextView>(Resource.Id.recentTextView).Text = MobileStrings.RecentlyUsed;
        }
    }
}
