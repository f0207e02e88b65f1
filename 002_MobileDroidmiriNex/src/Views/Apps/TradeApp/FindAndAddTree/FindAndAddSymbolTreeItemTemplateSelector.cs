/*
 * Maps each row of the find-and-add symbol tree to one of three view-type codes according to the
 * view-model interface it implements. The recycler list calls GetItemViewType first, and the code
 * it returns drives the rest: GetItemLayoutId picks the layout to inflate, GetViewHolderCreator
 * picks the holder factory, and IsClickable answers for that same code. Asset-class rows and
 * category rows have separate layouts but share one group view holder.
 */
using System;
using Android.Views;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.FindAndAddTree.Groups;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.AddSymbols;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.FindAndAddTree
{
    public class FindAndAddSymbolTreeItemTemplateSelector : IExtendedTemplateSelector
    {
        /// <summary>
        /// View-type codes are private to this selector and must stay distinct, because every
        /// switch below tells the row kinds apart by these values alone.
        /// </summary>
        private const int LightSymbol = 1;

        private const int AssetClass = 2;

        private const int Category = 3;

        /// <summary>
        /// Turns a view-type code into the layout resource to inflate; any code not produced by
        /// GetItemViewType throws.
        /// </summary>
        public int GetItemLayoutId(int viewType)
        {
            switch (viewType)
            {
                case LightSymbol:
                    return Resource.Layout.FindAndAddTreeLightSymbolItemView;

                case AssetClass:
                    return Resource.Layout.FindAndAddTreeAssetClassItemView;

                case Category:
                    return Resource.Layout.FindAndAddTreeSymbolsCategoryItemView;

                default:
                    throw new ArgumentOutOfRangeException(nameof(viewType), string.Format("Unsupported viewType: {0}", viewType));
            }
        }

        public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
        {
            switch (viewType)
            {
                case LightSymbol:
                    return LightSymbolViewHolderFactory;

                case AssetClass:
                // Both group kinds share SymbolGroupRecyclerViewHolder, so their binding differs
                // only through the layout chosen in GetItemLayoutId.
                case Category:
                    return GroupViewHolderFactory;

                default:
                    throw new ArgumentOutOfRangeException(nameof(viewType), string.Format("Unsupported viewType: {0}", viewType));
            }
        }

        /// <summary>
        /// Every known code counts as clickable, and anything else returns false instead of
        /// throwing as the other lookups do.
        /// </summary>
        public bool IsClickable(int viewType)
        {
            return viewType == LightSymbol || viewType == AssetClass || viewType == Category;
        }

        /// <summary>
        /// Cases are tried top to bottom, so an item that implements more than one of these
        /// interfaces gets the first match: symbol before category, and category before asset
        /// class.
        /// </summary>
        public int GetItemViewType(object item)
        {
            switch (item)
            {
                case ILightSymbolViewModel: return LightSymbol;
                case ISymbolCategoryViewModel: return Category;
                case IAssetClassViewModel: return AssetClass;
                // Type patterns never match null, so a null item always falls through to this case
                // rather than to the default case.
                case null: throw new ArgumentNullException(nameof(item));
                default:
                    throw new ArgumentOutOfRangeException(nameof(item), string.Format("Unsupported item: {0} of type {1}", item, item.GetType().Name));
            }
        }

        /// <summary>
        /// Method-group factories with the signature the selector returns, so no delegate is
        /// allocated per call.
        /// </summary>
        private static MvxRecyclerViewHolder LightSymbolViewHolderFactory(View itemView, IMvxAndroidBindingContext context)
        {
            return new LightSymbolViewHolder(itemView, context);
        }

        private static MvxRecyclerViewHolder GroupViewHolderFactory(View itemView, IMvxAndroidBindingContext context)
        {
            return new SymbolGroupRecyclerViewHolder(itemView, context);
        }
    }
}
