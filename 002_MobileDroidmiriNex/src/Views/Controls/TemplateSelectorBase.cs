/*
 * Maps recycler items to an integer view type, and from that view type to a layout id and a view
 * holder factory. Subclasses fill the three dictionaries: item type to kind, kind to layout, and
 * kind to factory. TViewKind must be an int-backed enum or int, because kinds pass through object
 * to become view-type ints and back.
 */
namespace Mobile.Droid.miriNex.Views.Controls
{
    using Android.OS;
    using Android.Text;
    using Android.Views;
    using Android.Widget;
    using Common.Domain.Application;
    using Mobile.Droid.miriNex.Converters;
    using Mobile.Droid.miriNex.Extensions;
    using global::MvvmCross.Binding.Droid.BindingContext;
    using RecyclerView;
    using System;
    using System.Collections.Generic;

    public abstract class TemplateSelectorBase<TViewKind> : IExtendedTemplateSelector where TViewKind : struct
    {
        protected virtual Dictionary<TViewKind, int> ViewKindToLayoutIdDictionary { get; }
        protected virtual Dictionary<TViewKind, ViewHolderFactory> ViewKindToViewHolderFactoryDictionary { get; }
        protected virtual Dictionary<Type, TViewKind> DataContextToViewKindDictionary { get; }

        protected virtual bool IsViewClickable => false;

        /// <summary>
        /// Boxing and then unboxing converts the enum to its underlying int. Any other underlying
        /// type throws InvalidCastException.
        /// </summary>
        public int GetItemViewType(object item) => (int) (object) GetItemKind(item);

        public int GetItemLayoutId(int intItemViewKind)
        {
            var itemKind = (TViewKind) (object) intItemViewKind;
            // A kind with no registered layout throws KeyNotFoundException from the dictionary
            // indexer.
            return ViewKindToLayoutIdDictionary[itemKind];
        }

        public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int intItemViewKind)
        {
            var itemKind = (TViewKind)(object) intItemViewKind;
            // Returns the factory's Invoke method as a Func matching the recycler's view holder
            // creator signature.
            return ViewKindToViewHolderFactoryDictionary[itemKind].Invoke;
        }

        /// <summary>
        /// The view type is ignored, so every view shares the same clickability.
        /// </summary>
        public bool IsClickable(int viewType) => IsViewClickable;

        protected virtual TViewKind GetItemKind(object item)
        {
            var sourceType = item.GetType();
            // Matches by assignability, so an entry for a base type or interface also covers
            // derived item types. An item that matches no entry throws.
            foreach (var (type, itemKind) in DataContextToViewKindDictionary)
            {
                if (type.IsAssignableFrom(sourceType))
                    return itemKind;
            }

            throw new InvalidOperationException($"{nameof(DataContextToViewKindDictionary)} doesn't contain kind for {sourceType}");
        }

        protected delegate MvxRecyclerViewHolder ViewHolderFactory(View view, IMvxAndroidBindingContext context);
    }
}
