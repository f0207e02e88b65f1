/*
 * Extension methods on MvvmCross fluent binding sets that push chart colors and theme from a view
 * model onto Android views. The text-color helper feeds two source properties through a combiner,
 * while the control and button helpers add one-way bindings from the provider's
 * MainThreadChartColorsViewModel to view setters, so each view follows later changes to that
 * configuration or theme.
 */
using System;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using System.Linq.Expressions;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Combiners;
using Mobile.Droid.miriNex.Bindings;
using MvvmCross.Binding;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Views;
using Core.Framework.Extension.System;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class BindingSetChartExtensions
    {
        /// <summary>
        /// Binds the TextView's text color through TextViewTextColorBinding, passing both
        /// expressions to a SelectedChartItemTintCombiner built with enumValue, so the color
        /// depends on both values together. One-way mode means the view never writes back, and the
        /// same set is returned for chaining.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindTextColorForThemeAndIsSelected<TOwningTarget, TSource>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TextView target, int enumValue, Expression<Func<TSource, object>> configurationExpression, Expression<Func<TSource, object>> enumExpression)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            set.Bind(target).ForTargetBindingFactory(v => new TextViewTextColorBinding(v)).
                Mode(MvxBindingMode.OneWay).
                ByCombining(new SelectedChartItemTintCombiner(enumValue), configurationExpression, enumExpression);

            return set;
        }

        /// <summary>
        /// Adds four one-way bindings: hint, focused hint and text colors pass through
        /// ToAndroidColor before reaching the control, while Theme goes to SetTheme unchanged.
        /// Unlike the other helpers it returns nothing, so it cannot sit inside a call chain.
        /// </summary>
        public static void BindMaterialIncrementableNumericControlColors<T>(this MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<T>, T> set, MaterialIncrementableNumericControl materialIncrementableNumericControl) where T : IMainThreadChartColorsViewModelProvider
        {
            // Hint color
            set.BindOneWay(materialIncrementableNumericControl, (v, value) => v.DefaultHintColor = value.ToAndroidColor(),
                    vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent);

            // Focused hint color
            set.BindOneWay(materialIncrementableNumericControl, (v, value) => v.ActiveHintColor = value.ToAndroidColor(),
                vm => vm.MainThreadChartColorsViewModel.Configuration.ActiveHintTextColor);

            // Text color
            set.BindOneWay(materialIncrementableNumericControl, (v, value) => v.TextColor = value.ToAndroidColor(),
                vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_QuarterTransparent);

            // Theme
            set.BindOneWay(materialIncrementableNumericControl, (v, value) => v.SetTheme(value), vm => vm.MainThreadChartColorsViewModel.Theme);
        }

        /// <summary>
        /// Binds hint and main text colors, converted with ToAndroidColor, and swaps the background
        /// drawable by theme: Theme.Dark picks SelectorMainBackgroundDark and every other theme
        /// value picks SelectorMainBackgroundAlternate.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<T>, T> BindMaterialDateButtonColors<T>(this MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<T>, T> set,
            MaterialDateButton materialDateButton) where T : IMainThreadChartColorsViewModelProvider
        {
            // Hint color
            set.BindOneWay(materialDateButton, (v, value) => v.SetHintTextColor(value.ToAndroidColor()), vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent);

            // Text color
            set.BindOneWay(materialDateButton, (v, value) => v.SetMainTextColor(value.ToAndroidColor()), vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_QuarterTransparent);

            // Background
            set.BindOneWay(materialDateButton, (v, value) => v.SetBackgroundResource(value == Theme.Dark ? Resource.Drawable.SelectorMainBackgroundDark : Resource.Drawable.SelectorMainBackgroundAlternate), vm => vm.MainThreadChartColorsViewModel.Theme);

            return set;
        }
    }
}
