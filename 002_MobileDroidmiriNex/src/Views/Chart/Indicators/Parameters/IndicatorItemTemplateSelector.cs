/*
 * Maps each row of an indicator parameter list to a view type id, a layout and a view holder
 * factory. GetItemViewType sorts a view model by its runtime type, GetItemLayoutId picks the
 * layout for that id, and GetViewHolderCreator returns the holder that binds it. The three methods
 * must agree on the same id constants. An unknown view model or id throws
 * ArgumentOutOfRangeException, and IsClickable reports every type as not clickable.
 */
using System;
using Android.Views;
using Mobile.ViewModels.Chart.IndicatorList.Parameters;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Views.Chart.Indicators.Lines;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Parameters
{
    public class IndicatorItemTemplateSelector : IExtendedTemplateSelector
    {
        /// <summary>
        /// The ids must stay distinct. Moving average and source rows share a layout but keep
        /// separate ids because they need different view holders.
        /// </summary>
        private const int IndicatorTypeId = 0;
        private const int IntegerParameterTypeId = 1;
        private const int DoubleParameterTypeId = 2;
        private const int MovingAverageParameterTypeId = 3;
        private const int SourceParameterTypeId = 4;
        private const int ColorParameterTypeId = 5;

        public int GetItemViewType(object viewModel)
        {
            // The checks run in order and the first match wins, so an object that is both an
            // IExpandableGroup and a parameter view model is treated as a group header.
            if (viewModel is IExpandableGroup) return IndicatorTypeId;
            // Closed generic types are distinct, so NumberParameterViewModel<int> and
            // NumberParameterViewModel<double> get separate ids, layouts and holders.
            if (viewModel is NumberParameterViewModel<int>) return IntegerParameterTypeId;
            if (viewModel is NumberParameterViewModel<double>) return DoubleParameterTypeId;
            if (viewModel is MovingAverageParameterViewModel) return MovingAverageParameterTypeId;
            if (viewModel is SourceParameterViewModel) return SourceParameterTypeId;
            if (viewModel is ColorParameterViewModel) return ColorParameterTypeId;
            throw new ArgumentOutOfRangeException();
        }

        public int GetItemLayoutId(int viewTypeId)
        {
            switch (viewTypeId)
            {
                case IndicatorTypeId:
                    return Resource.Layout.listitem_groupheader;
                case IntegerParameterTypeId:
                    return Resource.Layout.listitem_numberparameter;
                case DoubleParameterTypeId:
                    return Resource.Layout.listitem_doubleparameter;
                // Both combo box parameter kinds use one layout, and each holder binds its own
                // items list.
                case MovingAverageParameterTypeId:
                case SourceParameterTypeId:
                    return Resource.Layout.listitem_comboboxparameter;
                case ColorParameterTypeId:
                    // LineStyleViewHolder looks up the text and combobox ids in this layout.
                    return Resource.Layout.listitem_combovalueparameter;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
        {
            switch (viewType)
            {
                case IndicatorTypeId:
                    return IndicatorRecyclerViewHolderFactory;
                case IntegerParameterTypeId:
                    return IntegerParameterViewHolderFactory;
                case DoubleParameterTypeId:
                    return DoubleParameterViewHolderFactory;
                case MovingAverageParameterTypeId:
                    return MovingAverageParameterViewHolderFactory;
                case SourceParameterTypeId:
                    return SourceParameterViewHolderFactory;
                case ColorParameterTypeId:
                    return LineStyleViewHolderFactory;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public bool IsClickable(int viewType)
        {
            // No row type is clickable, whatever the viewType.
            return false;
        }

        /// <summary>
        /// Each static factory matches the Func signature that GetViewHolderCreator returns.
        /// </summary>
        private static MvxRecyclerViewHolder IndicatorRecyclerViewHolderFactory(View view, IMvxAndroidBindingContext bindingContext)
        {
            return new IndicatorRecyclerViewHolder(view, bindingContext);
        }

        private static MvxRecyclerViewHolder MovingAverageParameterViewHolderFactory(View view, IMvxAndroidBindingContext bindingContext)
        {
            return new MovingAverageParameterRecyclerViewHolder(view, bindingContext);
        }

        private static MvxRecyclerViewHolder SourceParameterViewHolderFactory(View view, IMvxAndroidBindingContext bindingContext)
        {
            return new SourceParameterRecyclerViewHolder(view, bindingContext);
        }

        private static MvxRecyclerViewHolder IntegerParameterViewHolderFactory(View view, IMvxAndroidBindingContext bindingContext)
        {
            return new IntegerParameterRecyclerViewHolder(view, bindingContext);
        }

        private static MvxRecyclerViewHolder DoubleParameterViewHolderFactory(View view, IMvxAndroidBindingContext bindingContext)
        {
            return new DoubleParameterRecyclerViewHolder(view, bindingContext);
        }

        private static MvxRecyclerViewHolder LineStyleViewHolderFactory(View view, IMvxAndroidBindingContext bindingContext)
        {
            return new LineStyleViewHolder(view, bindingContext);
        }
    }
}
