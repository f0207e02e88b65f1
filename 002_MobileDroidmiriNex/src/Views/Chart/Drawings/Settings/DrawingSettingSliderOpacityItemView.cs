/*
 * Binds an opacity parameter to a seek bar with an icon on each side. The icons are tinted from
 * the current chart theme. On API level 21 and later, the bar's track colors also come from the
 * chart configuration.
 */
using Android.Content.Res;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using Core.Framework.Extension;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Converters;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Action = System.Action;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public sealed class DrawingSettingSliderOpacityItemView : BaseRecyclerViewHolder<SliderOpacityDrawingParameterViewModel>
    {
        private SeekBar Slider => FindViewById<SeekBar>(Resource.Id.drawingSettingSliderOpacityItemView_slider);

        private ImageView LeftImage => FindViewById<ImageView>(Resource.Id.drawingSettingSliderOpacityItemView_imageLeft);

        private ImageView RightImage => FindViewById<ImageView>(Resource.Id.drawingSettingSliderOpacityItemView_imageRight);

        public DrawingSettingSliderOpacityItemView(View itemView, IMvxAndroidBindingContext context) :
            base(itemView, context)
        {
        }

        protected override void CreateBindings(View view,
            MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<SliderOpacityDrawingParameterViewModel>,
                SliderOpacityDrawingParameterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The slider's progress is tied to Value, with MaxValue as its upper bound. Both icons
            // take their tint from the same theme through the same converter, so they match.
            bindingSet.BindProgressBarValue(Slider, vm => vm.Value, vm => vm.MaxValue)
                .BindBackgroundToPclColor(ItemView, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground)
                .BindImageTintFromResourceId(LeftImage, vm => vm.MainThreadChartColorsViewModel.Theme,
                    ThemeToChartSelectableIconResourceIdConverter.Instance)
                .BindImageTintFromResourceId(RightImage, vm => vm.MainThreadChartColorsViewModel.Theme,
                    ThemeToChartSelectableIconResourceIdConverter.Instance);
            
            // ProgressTintList and ProgressBackgroundTintList exist only from API level 21, so on
            // older devices the bar keeps its default colors.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 21)
            {
                bindingSet.BindOneWay(Slider, (v, value) =>
                    {
                        // Runs on every ToolsPanelTint change. The filled part uses a fixed color
                        // resource that is re-read each time, while the unfilled track follows the
                        // configured tools panel tint.
                        v.ProgressTintList = ColorStateList.ValueOf(new Android.Graphics.Color(
                            ContextCompat.GetColor(v.Context, Resource.Color.chart_SliderProgressTint)));

                        v.ProgressBackgroundTintList = ColorStateList.ValueOf(value.ToAndroidColor());
                    },
                    vm => vm.MainThreadChartColorsViewModel.Configuration.ToolsPanelTint);
            }
        }
    }
}
