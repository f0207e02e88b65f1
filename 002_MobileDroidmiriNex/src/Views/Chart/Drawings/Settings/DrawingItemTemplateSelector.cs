/*
 * Maps rows of the drawing settings list to numeric view types, and each view type to a layout
 * resource and a view holder factory. GetItemViewType classifies a row's view model through a
 * chain of type checks. The resulting number is then given to GetItemLayoutId, to choose the
 * layout to inflate, and to GetViewHolderCreator, to wrap that layout in the holder that binds it.
 * The three methods must agree on every constant: a view type returned by GetItemViewType but
 * missing from either switch throws ArgumentOutOfRangeException when the row is built.
 */
using System;
using Android.Views;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Settings;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Platform;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    /// <summary>
    /// Holds no instance state: the ids are constants and every factory is static, so a single
    /// instance can serve the whole list.
    /// </summary>
    public class DrawingItemTemplateSelector : IExtendedTemplateSelector
    {
        // Base item types
        private const int Drawing = 1;
        
        // Drawing Parameters item types
        private const int DrawingParameterIntegerItem = 2;
        private const int DrawingParameterColorItem = 3;
        private const int DrawingParameterSwitchItem = 4;
        private const int DrawingParameterFibonacciLevelItem = 5;
        private const int DrawingParameterHeaderItem = 6;
        private const int DrawingParameterOpacityItem = 7;
        private const int DrawingParameterPriceItem = 8;
        private const int DrawingParameterPipsItem = 9;
        private const int DrawingParameterDateTimeItem = 10;
        private const int DrawingParameterColorRowItem = 11;
        private const int DrawingParameterOpacitySliderItem = 12;

        /// <summary>
        /// Resolves the layout resource for a view type; unknown values throw rather than fall back
        /// to a default layout.
        /// </summary>
        public int GetItemLayoutId(int viewType)
        {
            switch (viewType)
            {
                case Drawing:
                    return Resource.Layout.drawing_item_template;

                // Integer and opacity rows share one layout and differ only in the holder
                // GetViewHolderCreator builds for them.
                case DrawingParameterIntegerItem:
                case DrawingParameterOpacityItem:
                    return Resource.Layout.drawing_parameter_integer_template;

                case DrawingParameterColorItem:
                    return Resource.Layout.drawing_parameter_color_template;

                case DrawingParameterSwitchItem:
                    return Resource.Layout.drawing_parameter_switch_template;

                case DrawingParameterFibonacciLevelItem:
                    return Resource.Layout.drawing_parameter_fibonacci_template;

                case DrawingParameterHeaderItem:
                    return Resource.Layout.drawing_parameter_header_template;

                case DrawingParameterPriceItem:
                    return Resource.Layout.drawing_parameter_price_template;

                case DrawingParameterPipsItem:
                    return Resource.Layout.drawing_parameter_pips_template;

                case DrawingParameterDateTimeItem:
                    return Resource.Layout.drawing_parameter_datetime_template;

                case DrawingParameterColorRowItem:
                    return Resource.Layout.drawing_parameter_color_row_template;

                case DrawingParameterOpacitySliderItem:
                    return Resource.Layout.drawing_parameter_opacity_slider_template;

                // Reached for any id outside 1 to 12, for example a new constant added without a
                // case here.
                default:
                    throw new ArgumentOutOfRangeException(nameof(viewType), $"Unsupported viewType: {viewType}");
            }
        }

        /// <summary>
        /// Returns a factory rather than a holder; the caller invokes it with the inflated item
        /// view and binding context. For example, view type 7 yields
        /// OpacityIntegerItemViewHolderFactory, which builds a DrawingSettingIntegerOpacityItemView
        /// over the shared integer layout.
        /// </summary>
        public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
        {
            switch (viewType)
            {
                case Drawing:
                    return DrawingViewHolderFactory;
                
                case DrawingParameterIntegerItem:
                    return IntegerItemViewHolderFactory;

                case DrawingParameterColorItem:
                    return ColorItemViewHolderFactory;
                
                case DrawingParameterSwitchItem:
                    return SwitchItemViewHolderFactory;

                case DrawingParameterFibonacciLevelItem:
                    return FibonacciLevelItemViewViewHolderFactory;

                case DrawingParameterHeaderItem:
                    return HeaderItemViewHolderFactory;

                case DrawingParameterOpacityItem:
                    return OpacityIntegerItemViewHolderFactory;

                case DrawingParameterPriceItem:
                    return PriceItemViewViewHolderFactory;

                case DrawingParameterPipsItem:
                    return PipsItemViewViewHolderFactory;

                case DrawingParameterDateTimeItem:
                    return DateTimeItemViewViewHolderFactory;

                case DrawingParameterColorRowItem:
                    return ColorRowItemViewHolderFactory;

                case DrawingParameterOpacitySliderItem:
                    return OpacitySliderItemViewHolderFactory;

                // Same range rule as GetItemLayoutId: a view type needs a case in both switches or
                // row creation throws.
                default:
                    throw new ArgumentOutOfRangeException(nameof(viewType), $"Unsupported viewType: {viewType}");
            }
        }

        /// <summary>
        /// Only integer parameter rows report as clickable. Every other type returns false,
        /// including opacity rows, even though they use the same integer layout.
        /// </summary>
        public bool IsClickable(int viewType)
        {
            return viewType == DrawingParameterIntegerItem;
        }

        /// <summary>
        /// Checks run in order and the first match wins, so a view model that passes several checks
        /// gets the earliest type, and reordering them changes how a row is drawn. Anything
        /// implementing IExpandableGroup is classified as a drawing header before any parameter
        /// type is considered.
        /// </summary>
        public int GetItemViewType(object viewModel)
        {
            if (viewModel is IExpandableGroup)
                return Drawing;

            // Matches DrawingNumberParameterViewModel closed over int, or a type derived from it;
            // the same generic with another type argument falls through to later checks.
            if (viewModel is DrawingNumberParameterViewModel<int>)
                return DrawingParameterIntegerItem;

            if (viewModel is PipsParameterViewModel)
                return DrawingParameterPipsItem;

            if (viewModel is DrawingColorParameterViewModel)
                return DrawingParameterColorItem;

            if (viewModel is SwitchBooleanParameterViewModel)
                return DrawingParameterSwitchItem;

            if (viewModel is FibonacciLevelDrawingParameterViewModel)
                return DrawingParameterFibonacciLevelItem;

            if (viewModel is IHeaderDrawingParameterViewModel)
                return DrawingParameterHeaderItem;

            if (viewModel is IntegerOpacityDrawingParameterViewModel)
                return DrawingParameterOpacityItem;
            
            if (viewModel is PriceParameterViewModel)
                return DrawingParameterPriceItem;

            if (viewModel is DateTimeParameterViewModel)
                return DrawingParameterDateTimeItem;

            if (viewModel is ColorRowParameterViewModel)
                return DrawingParameterColorRowItem;

            if (viewModel is SliderOpacityDrawingParameterViewModel)
                return DrawingParameterOpacitySliderItem;

            // A null view model fails every is check and lands here; the null-conditional call
            // then leaves the type name empty in the message.
            throw new ArgumentOutOfRangeException(nameof(viewModel), "Unknown view model type: " + viewModel?.GetType().Name);
        }

        /// <summary>
        /// Each factory wraps the inflated view and binding context in the holder class for one
        /// view type. For example, DrawingView binds the drawing header row and
        /// DrawingColorParameterItemView binds the color row.
        /// </summary>
        private static MvxRecyclerViewHolder DrawingViewHolderFactory(View itemView, IMvxAndroidBindingContext context)
        {
            return new DrawingView(itemView, context);
        }

        private static MvxRecyclerViewHolder IntegerItemViewHolderFactory(View itemView, IMvxAndroidBindingContext context)
        {
            return new DrawingSettingIntegerItemView(itemView, context);
        }

        /// <summary>
        /// Used for view type 7, whose layout is the integer template, so this holder works against
        /// the integer layout's views.
        /// </summary>
        private static MvxRecyclerViewHolder OpacityIntegerItemViewHolderFactory(View itemView, IMvxAndroidBindingContext context)
        {
            return new DrawingSettingIntegerOpacityItemView(itemView, context);
        }

        private static MvxRecyclerViewHolder ColorItemViewHolderFactory(View itemView, IMvxAndroidBindingContext context)
        {
            return new DrawingColorParameterItemView(itemView, context);
        }

        private static MvxRecyclerViewHolder ColorRowItemViewHolderFactory(View itemView, IMvxAndroidBindingContext context)
        {
            return new DrawingColorRowParameterItemView(itemView, context);
        }

        private static MvxRecyclerViewHolder SwitchItemViewHolderFactory(View itemView, IMvxAndroidBindingContext context)
        {
            return new DrawingParameterSwitchItemView(itemView, context);
        }

        private static MvxRecyclerViewHolder FibonacciLevelItemViewViewHolderFactory(View itemView, IMvxAndroidBindingContext context)
        {
            return new DrawingParameterFibonacciLevelItemView(itemView, context);
        }

        private static MvxRecyclerViewHolder HeaderItemViewHolderFactory(View itemView, IMvxAndroidBindingContext context)
        {
            return new DrawingParameterHeaderItemView(itemView, context);
        }

        private static MvxRecyclerViewHolder PriceItemViewViewHolderFactory(View itemView, IMvxAndroidBindingContext context)
        {
            return new DrawingPriceParameterItemView(itemView, context);
        }

        private static MvxRecyclerViewHolder PipsItemViewViewHolderFactory(View itemView, IMvxAndroidBindingContext context)
        {
            return new DrawingSettingPipsItemView(itemView, context);
        }

        private static MvxRecyclerViewHolder DateTimeItemViewViewHolderFactory(View itemView, IMvxAndroidBindingContext context)
        {
            return new DrawingDateTimeParameterItemView(itemView, context);
        }

        private static MvxRecyclerViewHolder OpacitySliderItemViewHolderFactory(View itemView, IMvxAndroidBindingContext context)
        {
            return new DrawingSettingSliderOpacityItemView(itemView, context);
        }
    }
}
