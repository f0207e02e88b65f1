/*
 * Spinner adapter that lets callers supply separate factories for the closed (selected) item view
 * and the drop-down item views. It falls back to the MvvmCross item templates when no factory is
 * set. The selected view gets extra end padding for the arrow icon, and every view copies the
 * Enabled state of the Owner view. Items are converted to text through an optional converter, and
 * text can be matched back to an item index.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Views;
using Core.Framework.Extension.Extensions;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Views;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public class MaterialBindableSpinnerAdapter : MvxFilteringAdapter
    {
        private readonly int _arrowWidthPixels;

        private Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> _dropDownItemCreator;
        private Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> _selectedItemCreator;
        private IValueConverter _selectedItemValueConverter;

        public MaterialBindableSpinnerAdapter(Context context)
            : base(context, new MvxAndroidBindingContext(new MvxSimpleLayoutInflaterHolder(LayoutInflater.From(context)), null))
        {
            // Read once, as the width of the ic_arrow_down_width dimension in pixels, and later
            // added to the selected view's end padding.
            _arrowWidthPixels = (int)context.Resources.GetDimension(Resource.Dimension.ic_arrow_down_width);
        }

        public View Owner { get; set; }

        public string GetItemText(int position)
        {
            var rawItem = GetRawItem(position);

            return GetStringValue(rawItem);
        }

        private string GetStringValue(object item)
        {
            // Without a converter, or when the converter returns null, the raw item's own ToString
            // is used.
            var convertedItem = _selectedItemValueConverter?.Convert(item, null) ?? item;

            return convertedItem.ToString();
        }

        /// <summary>
        /// Compares against each item's own ToString, without the selected-item converter, and
        /// reports the first match. A null ItemsSource or text, or no match, gives index -1 and
        /// false.
        /// </summary>
        public bool IsRawValue(string text, out int index)
        {
            if (ItemsSource == null || text == null)
            {
                index = -1;
                return false;
            }

            index = ItemsSource
                .OfType<object>()
                .Select(i => i.ToString())
                .IndexOf(text);

            return index >= 0;
        }

        protected override IMvxListItemView CreateBindableView(object dataContext, ViewGroup parent, int templateId)
        {
            // Template ids decide the kind of view: the item template gets the selected-item
            // factory, and the drop-down template gets the drop-down factory.
            if (templateId == ItemTemplateId && _selectedItemCreator != null)
            {
                var view = _selectedItemCreator(BindingContext.LayoutInflaterHolder, dataContext, parent, templateId);
                // Only the start, top and bottom padding are kept as they are; the end padding
                // grows by the arrow width so the content stays clear of the arrow.
                view.Content.SetPaddingRelative(view.Content.PaddingStart, view.Content.PaddingTop,
                    view.Content.PaddingEnd + _arrowWidthPixels, view.Content.PaddingBottom);

                return view;
            }

            if (templateId == DropDownItemTemplateId && _dropDownItemCreator != null)
            {
                return _dropDownItemCreator(BindingContext.LayoutInflaterHolder, dataContext, parent, templateId);
            }

            return base.CreateBindableView(dataContext, parent, templateId);
        }

        protected override View GetBindableView(View convertView, object dataContext, ViewGroup parent, int templateId)
        {
            var view = base.GetBindableView(convertView, dataContext, parent, templateId);

            // Owner must be set before the spinner requests views, since its Enabled state is read
            // for every view returned.
            view.Enabled = Owner.Enabled;

            return view;
        }

        public void SetItemViewCreator(
            Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> dropDownCreator,
            Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> selectedItemCreator = null,
            IValueConverter selectedItemValueConverter = null)
        {
            _dropDownItemCreator = dropDownCreator;
            // With no separate selected-item factory, the drop-down factory builds the closed view
            // too, still with the extra arrow padding.
            _selectedItemCreator = selectedItemCreator ?? dropDownCreator;
            _selectedItemValueConverter = selectedItemValueConverter;
        }
    }
}
