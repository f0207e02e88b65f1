/*
 * Binds one drawing date-time parameter to two picker buttons in a recycler item, the left for a
 * calendar date and the right for a time of day. Each button gets a one-way binding that writes
 * formatted text and a two-way binding that carries the picked value back to the view model. The
 * item also takes theme colors and localized hints.
 */
using Android.Views;
using Core.Framework.Extension;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public class DrawingDateTimeParameterItemView : BaseRecyclerViewHolder<DateTimeParameterViewModel>
    {
        /// <summary>
        /// Expression-bodied, so every access calls FindViewById again rather than caching the
        /// view.
        /// </summary>
        private MaterialDateButton MaterialDateButtonLeft => FindViewById<MaterialDateButton>(Resource.Id.drawingDateTimeParameterItemView_dateLeft);

        private MaterialDateButton MaterialDateButtonRight => FindViewById<MaterialDateButton>(Resource.Id.drawingDateTimeParameterItemView_dateRight);

        public DrawingDateTimeParameterItemView(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<DateTimeParameterViewModel>, DateTimeParameterViewModel> set)
        {
            base.CreateBindings(view, set);
            // The selection kinds are set before any binding is registered.
            MaterialDateButtonLeft.Mode = DateTimeSelectionKind.DateCalendar;
            MaterialDateButtonRight.Mode = DateTimeSelectionKind.Time;
            set.BindBackgroundToPclColor(ItemView, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground)
                .BindMaterialDateButtonColors(MaterialDateButtonLeft)
                .BindMaterialDateButtonColors(MaterialDateButtonRight)
                .BindOneWay(MaterialDateButtonLeft,
                                (v, value) => v.SetDateText(Core.Framework.Extension.Extensions.StringExtensions.Format("{0:dd/MM/yyyy}", value)),
                                vm => vm.Date)
                .BindOneWay(MaterialDateButtonRight,
                                (v, value) => v.SetDateText(Core.Framework.Extension.Extensions.StringExtensions.Format("{0:hh\\:mm}", value)),
                                vm => vm.TimeOfDay)
                .BindProperty(MaterialDateButtonLeft, v => v.Date, vm => vm.Date, MvxBindingMode.TwoWay)
                .BindProperty(MaterialDateButtonRight, v => v.TimeOfDay, vm => vm.TimeOfDay, MvxBindingMode.TwoWay);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            // Hints come from localized strings and are set after the base localization has run.
            MaterialDateButtonLeft.SetHint(MobileStrings.Date);
            MaterialDateButtonRight.SetHint(MobileStrings.Time);
        }
    }
}
