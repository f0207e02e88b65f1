// Stand-in for MvvmCross: a list adapter over ItemsSource whose rows are bindable views; follows collection changes.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.ExtensionMethods;
using MvvmCross.Platform.WeakSubscription;

namespace MvvmCross.Binding.Droid.Views
{
    public class MvxAdapter : BaseAdapter, IMvxAdapterWithChangedEvent
    {
        private readonly ConditionalWeakTable<View, IMvxListItemView> _rows = new ConditionalWeakTable<View, IMvxListItemView>();
        private IEnumerable _itemsSource;
        private IDisposable _subscription;
        private int _itemTemplateId;
        private int _dropDownItemTemplateId;

        public MvxAdapter(Context context, IMvxAndroidBindingContext bindingContext)
        {
            Context = context;
            BindingContext = bindingContext;
        }

        protected MvxAdapter(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public event EventHandler<NotifyCollectionChangedEventArgs> DataSetChanged;

        protected Context Context { get; }

        protected IMvxAndroidBindingContext BindingContext { get; }

        [MvxSetToNullAfterBinding]
        public virtual IEnumerable ItemsSource
        {
            get => _itemsSource;
            set
            {
                // Assigning the same collection instance again returns here without refreshing the
                // list. MvvmCross's MvxAdapter has a ReloadOnAllItemsSourceSets switch that forces
                // a reload even then; this stub has no such switch.
                if (ReferenceEquals(_itemsSource, value))
                {
                    return;
                }

                _subscription?.Dispose();
                _subscription = null;
                _itemsSource = value;
                if (value is INotifyCollectionChanged observable)
                {
                    _subscription = observable.WeakSubscribe(OnItemsSourceCollectionChanged);
                }

                NotifyDataSetChanged();
            }
        }

        public virtual int ItemTemplateId
        {
            get => _itemTemplateId;
            set
            {
                _itemTemplateId = value;
                NotifyDataSetChanged();
            }
        }

        public virtual int DropDownItemTemplateId
        {
            get => _dropDownItemTemplateId;
            set
            {
                _dropDownItemTemplateId = value;
                NotifyDataSetChanged();
            }
        }

        public override int Count => _itemsSource?.Count() ?? 0;

        public virtual object GetRawItem(int position) => _itemsSource.ElementAt(position);

        public virtual int GetPosition(object value) => _itemsSource?.GetPosition(value) ?? -1;

        public override Java.Lang.Object GetItem(int position) => new ItemHolder(GetRawItem(position));

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            return GetView(position, convertView, parent, ItemTemplateId);
        }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            return GetView(position, convertView, parent, DropDownItemTemplateId);
        }

        protected virtual View GetView(int position, View convertView, ViewGroup parent, int templateId)
        {
            return _itemsSource == null ? null : GetBindableView(convertView, GetRawItem(position), parent, templateId);
        }

        protected virtual View GetBindableView(View convertView, object dataContext, ViewGroup parent, int templateId)
        {
            if (convertView != null && _rows.TryGetValue(convertView, out IMvxListItemView row) && row.TemplateId == templateId)
            {
                row.DataContext = dataContext;
                return row.Content;
            }

            row = CreateBindableView(dataContext, parent, templateId);
            _rows.AddOrUpdate(row.Content, row);
            return row.Content;
        }

        protected virtual IMvxListItemView CreateBindableView(object dataContext, ViewGroup parent, int templateId)
        {
            return new MvxListItemView(Context, BindingContext.LayoutInflaterHolder, dataContext, parent, templateId);
        }

        private void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            NotifyDataSetChanged(e);
        }

        public override void NotifyDataSetChanged()
        {
            NotifyDataSetChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public virtual void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
        {
            RealNotifyDataSetChanged();
            DataSetChanged?.Invoke(this, e);
        }

        protected virtual void RealNotifyDataSetChanged()
        {
            base.NotifyDataSetChanged();
        }

        private sealed class ItemHolder : Java.Lang.Object
        {
            public ItemHolder(object item)
            {
                Item = item;
            }

            public object Item { get; }

            public override string ToString() => Item?.ToString();
        }
    }
}
