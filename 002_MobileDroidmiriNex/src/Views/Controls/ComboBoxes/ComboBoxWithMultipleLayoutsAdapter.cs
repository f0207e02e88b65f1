/*
 * Supplies the combo box popup rows and the combo box's closed-state view from an untyped item
 * collection. An IExtendedTemplateSelectorForComboBox decides each item's view type, layout, view
 * creator and clickability. Setting ItemsSource swaps the collection-changed subscription and
 * refreshes the list, and changes to the collection or the selector refresh it too. Every row is
 * built fresh with its item as DataContext. A tap on a clickable row is turned into its list
 * position and raised as ItemIndexClicked.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Application.Instrumentation.Log;
using JetBrains.Annotations;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Views;
using MvvmCross.Platform.Exceptions;
using MvvmCross.Platform.WeakSubscription;
using MvvmCross.Binding.ExtensionMethods;

namespace Mobile.Droid.miriNex.Views.Controls.ComboBoxes
{
	public class ComboBoxWithMultipleLayoutsAdapter : BaseAdapter
	{
		private const string Tag = "ComboBoxWithMultipleLayoutsAdapter";
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(Tag);

		/// <summary>
		/// MvvmCross resets this to null when bindings are cleared; because the setter goes through
		/// SetItemsSource, that also drops the collection subscription.
		/// </summary>
		[MvxSetToNullAfterBinding]
		public IEnumerable ItemsSource { get => _itemsSource; set => SetItemsSource(value); }
		
		private Context Context { get; }
		[UsedImplicitly]
		private IMvxAndroidBindingContext BindingContext { get; }
		
		private IEnumerable _itemsSource;
		private IExtendedTemplateSelectorForComboBox _itemTemplateSelector;
		private IDisposable _subscription;

		public ComboBoxWithMultipleLayoutsAdapter(Context context)
		{
			Context = context;
			// The binding context wraps an inflater for the given context, and its inflater holder
			// is passed to every row and selected-view creator.
			BindingContext = new MvxAndroidBindingContext(new MvxSimpleLayoutInflaterHolder(LayoutInflater.From(context)), null);
			
			if (BindingContext == null)
				throw new MvxException(
					"bindingContext is null during MvxAdapter creation - Adapter's should only be created when a specific binding context has been placed on the stack");
		}

		protected ComboBoxWithMultipleLayoutsAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public override int Count => ItemsSource.GetCount();

		/// <summary>
		/// Assigning the same selector does nothing; a new selector refreshes the list only when a
		/// collection is already set.
		/// </summary>
		public IExtendedTemplateSelectorForComboBox ItemTemplateSelector
		{
			get => _itemTemplateSelector;
			set 
			{
				if (_itemTemplateSelector == value)
				{
					return;
				}

				_itemTemplateSelector = value;

				if (_itemsSource == null)
				{
					return;
				}

				NotifyDataSetChanged();
			}
		}

		public event Action<int> ItemIndexClicked;

		private void SetItemsSource(IEnumerable value)
		{
			if (_itemsSource == value)
				return;

			// The previous subscription is disposed first, so changes in the old collection no
			// longer refresh this adapter.
			_subscription?.Dispose();
			_subscription = null;

			_itemsSource = value;

			if (_itemsSource != null && !(_itemsSource is IList))
				_logger.Warn(
					"You are currently binding to IEnumerable - this can be inefficient, especially for large collections. Binding to IList is more efficient.");
			// Only collections that raise change notifications are subscribed; a plain list is
			// read again only when the whole source is replaced.
			if (_itemsSource is INotifyCollectionChanged newObservable)
				_subscription = newObservable.WeakSubscribe(OnItemsSourceCollectionChanged);
			NotifyDataSetChanged();
		}

		private void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			NotifyDataSetChanged(e);
		}

		/// <summary>
		/// The event details are not used; every collection change triggers a full refresh.
		/// </summary>
		private void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
		{
			RealNotifyDataSetChanged();
		}

		public override void NotifyDataSetChanged()
		{
			RealNotifyDataSetChanged();
		}

		/// <summary>
		/// Returns early once the Java peer handle is zero. Any exception from the base
		/// notification is logged rather than rethrown.
		/// </summary>
		private void RealNotifyDataSetChanged()
		{
			try
			{
				if (Handle == IntPtr.Zero)
				{
					return;
				}

				base.NotifyDataSetChanged();
			}
			catch (Exception exception)
			{
				_logger.InfoException(exception, "Exception masked during Adapter RealNotifyDataSetChanged Are you trying to update your collection from a background task? See http://goo.gl/0nW0L6");
				_logger.DevError("Exception masked during Adapter RealNotifyDataSetChanged Are you trying to update your collection from a background task? See http://goo.gl/0nW0L6");
			}
		}

		public int GetPosition(object item)
		{
			return ItemsSource.GetPosition(item);
		}

		public override Java.Lang.Object GetItem(int position)
		{
			return null;
		}

		/// <summary>
		/// Row ids are the positions themselves, so they change when items move.
		/// </summary>
		public override long GetItemId(int position)
		{
			return position;
		}

		/// <summary>
		/// Drop-down rows are built by the same path as normal rows.
		/// </summary>
		public override View GetDropDownView(int position, View convertView, ViewGroup parent)
		{
			return GetView(position, convertView, parent);
		}

		/// <summary>
		/// Returns null when the collection or the selector is missing. convertView is never
		/// reused, so each call builds a new row view.
		/// </summary>
		public override View GetView(int position, [CanBeNull] View convertView, ViewGroup parent)
		{
			if (ItemsSource == null)
			{
				_logger.DevError($"GetView called when {nameof(ItemsSource)} is null");
				return null;
			}

			if (ItemTemplateSelector == null)
			{
				_logger.DevError($"GetView called when {nameof(ItemTemplateSelector)} is null");
				return null;
			}

			return CreateBindableViewForRow(position, parent);
		}

		private View CreateBindableViewForRow(int position, ViewGroup parent)
		{
			// For position 1 the second item is taken, and its view type selects both the layout
			// id and the view creator. The created view is initialized before its DataContext is
			// set.
			object dataContext = ItemsSource.ElementAt(position);
			int itemLayoutId = ItemTemplateSelector.GetItemLayoutId(ItemTemplateSelector.GetItemViewType(dataContext));
			int itemViewType = ItemTemplateSelector.GetItemViewType(dataContext);
			var view = ItemTemplateSelector.GetViewCreator(itemViewType)(BindingContext.LayoutInflaterHolder, dataContext, parent, itemLayoutId);
			view.Initialize();

			if (IsClickable(itemViewType))
			{
				view.Content.Click += new EventHandler(ItemOnClick).AsWeak();
			}

			view.DataContext = dataContext;
			return view.Content;
		}

		private bool IsClickable(int viewType)
		{
			// Treats every type as clickable when there is no selector; on the GetView path a
			// selector is always present.
			return ItemTemplateSelector == null || ItemTemplateSelector.IsClickable(viewType);
		}

		private void ItemOnClick(object sender, EventArgs e)
		{
			// Rows do not store their position, so it is recovered from the ListView holding the
			// tapped view. A view whose parent is not a ListView is ignored.
			var viewThatIsCurrentlyClicked = (View)sender;

			if (!(viewThatIsCurrentlyClicked.Parent is ListView listView))
			{
				return;
			}

			int dataContextIndex = listView.GetPositionForView(viewThatIsCurrentlyClicked);

			ItemIndexClicked.Raise(dataContextIndex);
		}

		public BaseListItemView CreateSelectedItemView(object dataContext, ViewGroup parent, int templateId)
		{
			// Uses the selector's selected-item builder rather than the row creators, and returns
			// null when no selector is set.
			return ItemTemplateSelector?.CreateSelectedItem(BindingContext.LayoutInflaterHolder, dataContext, parent);
		}
	}
}
