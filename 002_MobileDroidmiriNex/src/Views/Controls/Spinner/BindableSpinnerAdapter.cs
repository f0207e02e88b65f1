/*
 * An MvvmCross list adapter whose row views can come from creator delegates, and which turns each
 * item into the text that is shown and matched. GetItemText and GetItemIndex both go through
 * GetStringValue, so text written from a clicked row can be found again by index. The
 * selected-item view gets extra end padding for the arrow icon, and every view copies the Owner's
 * Enabled state. All data-change notifications assert that they run on the UI thread.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Linq.Expressions;
using Android.Content;
using Android.Views;
using Core.Framework.Extension;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Views;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Views.Controls.Spinner
{
	public class BindableSpinnerAdapter : MvxAdapter
	{
		/// <summary>
		/// Arrow icon width in pixels, read from size_control_icon_size and added to the end
		/// padding of the closed-item view.
		/// </summary>
		private readonly int _arrowWidthPixels;
		private Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> _dropDownItemCreator;

		private Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> _selectedItemCreator;
		private IValueConverter _selectedItemValueConverter;

		/// <summary>
		/// Set only by the generic SetItemViewCreator overloads; while it is null, text comes from
		/// the converter or from the item itself.
		/// </summary>
		private Func<object, object> _textGetter;

		public BindableSpinnerAdapter(Context context) : base(context,
		                                                      new MvxAndroidBindingContext(
			                                                      new MvxSimpleLayoutInflaterHolder(
				                                                      LayoutInflater.From(context)), null))
		{
			_arrowWidthPixels = (int)context.Resources.GetDimension(Resource.Dimension.size_control_icon_size);
		}

		public View Owner { get; set; }

		public string GetItemText(int position)
		{
			var item = GetRawItem(position);

			return GetStringValue(item);
		}

		/// <summary>
		/// Tries the text getter, then the converter, then the item itself, and calls ToString on
		/// the first non-null result. For example, with no getter and no converter a decimal 2.5
		/// becomes "2.5", formatted by ToString for the current culture.
		/// </summary>
		private string GetStringValue(object item)
		{
			var value = _textGetter?.Invoke(item);

			if (value == null)
			{
				value = _selectedItemValueConverter?.Convert(item, null) ?? item;
			}

			var stringValue = value.ToString();

			return stringValue;
		}

		/// <summary>
		/// Compares each item's GetStringValue text with value using exact string equality, in
		/// source order, and returns the first match. Returns -1 when ItemsSource is null or no
		/// item matches.
		/// </summary>
		public int GetItemIndex(string value)
		{
			if (ItemsSource == null)
			{
				return -1;
			}

			var index = ItemsSource.OfType<object>().Select(GetStringValue).IndexOf(value);

			return index;
		}

		public override void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
		{
			// Each notify override asserts the UI thread before passing the call to the base
			// class.
			ThreadAssert.IsUI();

			base.NotifyDataSetChanged(e);
		}

		public override void NotifyDataSetChanged()
		{
			ThreadAssert.IsUI();

			base.NotifyDataSetChanged();
		}

		protected override void RealNotifyDataSetChanged()
		{
			ThreadAssert.IsUI();

			base.RealNotifyDataSetChanged();
		}

		public override void NotifyDataSetInvalidated()
		{
			ThreadAssert.IsUI();

			base.NotifyDataSetInvalidated();
		}

		/// <summary>
		/// ItemTemplateId is checked first, so when both template ids are equal, as in
		/// NewSizeControl, every row is made by the selected-item creator and gets the arrow
		/// padding.
		/// </summary>
		protected override IMvxListItemView CreateBindableView(object dataContext, ViewGroup parent, int templateId)
		{
			if (templateId == ItemTemplateId && _selectedItemCreator != null)
			{
				var itemView = _selectedItemCreator(BindingContext.LayoutInflaterHolder, dataContext, parent,
				                                    templateId);

				// Adds the arrow width to the existing end padding; an end padding of 16 with a
				// 24-pixel arrow becomes 40.
				itemView.Content.SetPaddingRelative(itemView.Content.PaddingStart, itemView.Content.PaddingTop,
				                                    itemView.Content.PaddingEnd + _arrowWidthPixels,
				                                    itemView.Content.PaddingBottom);

				return itemView;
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

			// Owner must be set before any view is requested, or this line throws on null.
			view.Enabled = Owner.Enabled;

			return view;
		}

		/// <summary>
		/// selectedItemCreator falls back to dropDownCreator. The converter is used only in the
		/// GetStringValue fallback, and _textGetter is left as it was.
		/// </summary>
		public void SetItemViewCreator(Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView>
		                               dropDownCreator,
		                               Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView>
		                               selectedItemCreator = null,
		                               IValueConverter selectedItemValueConverter = null)
		{
			_dropDownItemCreator = dropDownCreator;
			_selectedItemCreator = selectedItemCreator ?? dropDownCreator;
			_selectedItemValueConverter = selectedItemValueConverter;
		}

		public void SetItemViewCreator<T, TSourceProperty>(
			Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, PlainTextSpinnerItemView<T, TSourceProperty>>
				dropDownCreator,
			Expression<Func<T, object>> textObtainingExpression)
		{
			// Uses one creator for both slots and replaces the text getter. The cast to T throws
			// for any item that is not a T.
			SetItemViewCreator(dropDownCreator);

			var textObtainingFunc = textObtainingExpression.Compile();

			_textGetter = obj => textObtainingFunc((T)obj);
		}

		public void SetItemViewCreator<T, TSourceProperty>(
			Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, ColoredTextSpinnerItemView<T, TSourceProperty>>
				dropDownCreator,
			Expression<Func<T, TSourceProperty>> textObtainingExpression) where T : class
		{
			SetItemViewCreator(dropDownCreator);

			var textObtainingFunc = textObtainingExpression.Compile();

			_textGetter = obj => textObtainingFunc((T)obj);
		}
	}
}
