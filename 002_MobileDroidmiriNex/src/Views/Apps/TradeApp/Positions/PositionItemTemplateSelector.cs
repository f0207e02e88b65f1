/*
 * Chooses layouts and view holders for a positions list that mixes single positions and expandable
 * groups. GetItemViewType maps each item to one of two view-type codes. The other methods take
 * that code to pick the matching layout, holder factory and clickability, so all the switches must
 * agree on the same two codes.
 */
using System;
using Android.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Instrumentation.Collections;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions
{
    public class PositionItemTemplateSelector<T> : IExtendedTemplateSelector
    {
        // Constants

        private const int Item = 1;
        /// <summary>
        /// Any code other than these two makes both lookup methods throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private const int Group = 2;
        
        // Implementation of IExtendedTemplateSelector

        public int GetItemLayoutId(int viewType)
        {
            switch (viewType)
            {
                case Item:
                    return Resource.Layout.InteractivePositionItemView_layout;
                case Group:
                    return Resource.Layout.PositionsGroupItemView_layout;
                default:
                    throw new ArgumentOutOfRangeException(nameof(viewType), $"Unsupported viewType: {viewType}");
            }
        }

        public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
        {
            switch (viewType)
            {
                case Item:
                    return ItemViewHolderFactory;
                case Group:
                    return GroupViewHolderFactory;
                default:
                    throw new ArgumentOutOfRangeException(nameof(viewType), $"Unsupported viewType: {viewType}");
            }
        }
        
        /// <summary>
        /// Only single position rows report as clickable; group header rows do not.
        /// </summary>
        public bool IsClickable(int viewType)
        {
            return viewType == Item;
        }

        // Implementation of IMvxTemplateSelector

        public int GetItemViewType(object item)
        {
            // An item counts as a group only if it implements IExpandableGroup of the same T. Any
            // other object, null included, gets the Item code.
            return item is IExpandableGroup<T> ? Group : Item;
        }

        // Helper methods

        private static MvxRecyclerViewHolder ItemViewHolderFactory(View itemView, IMvxAndroidBindingContext context)
        {
            return new PositionsRecyclerViewHolder(itemView, context, 2131034158);
        }

        /// <summary>
        /// Group rows get their own holder type, built without the extra argument the item holder
        /// takes.
        /// </summary>
        private static MvxRecyclerViewHolder GroupViewHolderFactory(View itemView, IMvxAndroidBindingContext context)
        {
            return new PositionsGroupRecyclerViewHolder(itemView, context);
        }
    }
}
