/*
 * Lays out bound items in a Material FlowLayout, using an MvvmCross adapter to produce the child
 * views. The adapter raises its own DataSetChanged event after every notification, and the layout
 * listens to it to add, remove or rebuild its children from the change arguments. Item views come
 * from the item template unless a factory function has been set on the adapter. When a child view
 * is removed, its bindings are cleared if it owns a binding context.
 */
using System;
using System.Collections;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Google.Android.Material.Internal;
using Common.Domain.MemoryProfiling;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Views;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public sealed class BindableFlowLayoutAdapter : MvxAdapter
    {
        /// <summary>
        /// When null, item views come from the standard item template path of the base adapter.
        /// </summary>
        private Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> _funcAsViewFactory;

        /// <summary>
        /// Builds the binding context around an inflater from the given context so template views
        /// can be inflated for each item.
        /// </summary>
        public BindableFlowLayoutAdapter(Context context)
            : base(context, new MvxAndroidBindingContext(new MvxSimpleLayoutInflaterHolder(LayoutInflater.From(context))))
        {
        }
        
        /// <summary>
        /// Constructor used by the Xamarin runtime when it wraps an existing Java object.
        /// </summary>
        public BindableFlowLayoutAdapter(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public event EventHandler<System.Collections.Specialized.NotifyCollectionChangedEventArgs> DataSetChanged;

        public override void NotifyDataSetChanged()
        {
            // A parameterless notify is turned into a Reset change so listeners always receive
            // change arguments.
            NotifyDataSetChanged(new System.Collections.Specialized.NotifyCollectionChangedEventArgs(
                System.Collections.Specialized.NotifyCollectionChangedAction.Reset));
        }

        public override void NotifyDataSetChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            base.NotifyDataSetChanged(e);
            // Raised after the base adapter has processed the change, so listeners read the
            // adapter's updated state.
            DataSetChanged.Raise(this, e);
        }

        protected override IMvxListItemView CreateBindableView(object dataContext, ViewGroup parent, int templateId)
        {
            if (_funcAsViewFactory == null)
            {
                return base.CreateBindableView(dataContext, parent, templateId);
            }

            // The factory receives the adapter's inflater holder, the item, the parent and the
            // template id, and its view is initialized before being handed to the base adapter.
            var view = _funcAsViewFactory(BindingContext.LayoutInflaterHolder, dataContext, parent, templateId);
            view.Initialize();
            return view;
        }

        public void SetFuncAsViewFactory(Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> func)
        {
            _funcAsViewFactory = func;
        }
    }

    [Register("mirinex.BindableFlowLayout")]
    public class BindableFlowLayout : FlowLayout, IMvxWithChangeAdapter
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BindableFlowLayout));

        private IMvxAdapterWithChangedEvent _adapter;

        public BindableFlowLayout(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            var adapter = new BindableFlowLayoutAdapter(context);
            // Going through the setter subscribes the layout to the adapter's DataSetChanged
            // event.
            Adapter = adapter;

            ChildViewRemoved += OnChildViewRemoved;
        }

        protected BindableFlowLayout(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        [MvxSetToNullAfterBinding]
        public IEnumerable ItemsSource
        {
            // Delegates to the adapter, which is only assigned by the context constructor.
            get => Adapter.ItemsSource;
            set => Adapter.ItemsSource = value;
        }

        public IMvxAdapterWithChangedEvent Adapter
        {
            get => _adapter;
            private set
            {
                var currentAdapter = _adapter;

                // Reassigning the same adapter leaves subscriptions untouched, so the handler is
                // never attached twice.
                if (currentAdapter == value)
                {
                    return;
                }

                if (currentAdapter != null)
                {
                    currentAdapter.DataSetChanged -= AdapterOnDataSetChanged;

                    // Best-effort attempt to carry the ItemsSource and item template over to the new adapter.
                    if (value != null)
                    {
                        value.ItemsSource = currentAdapter.ItemsSource;
                        value.ItemTemplateId = currentAdapter.ItemTemplateId;
                    }
                }

                _adapter = value;

                if (_adapter != null)
                {
                    _adapter.DataSetChanged += AdapterOnDataSetChanged;
                }
                else
                {
                    _logger.Warn("Setting Adapter to null is not recommended - you may lose ItemsSource binding when doing this");
                }

                // Clear dataset of obsolete adapter.
                if (currentAdapter != null)
                {
                    // Done after the new adapter has copied the items source, so the copy still
                    // sees the old value.
                    currentAdapter.ItemsSource = null;
                }
            }
        }

        private void AdapterOnDataSetChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs eventArgs) 
            => MvxViewGroupExtensions.UpdateDataSetFromChange(this, sender, eventArgs);

        private void OnChildViewRemoved(object sender, ChildViewRemovedEventArgs childViewRemovedEventArgs)
            => (childViewRemovedEventArgs.Child as IMvxBindingContextOwner)?.BindingContext.ClearAllBindings();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_adapter != null)
                {
                    // Unsubscribes the same handler that the Adapter setter attached, so the
                    // adapter no longer holds a reference to this layout.
                    _adapter.DataSetChanged -= AdapterOnDataSetChanged;
                }

                ChildViewRemoved -= OnChildViewRemoved;
            }

            base.Dispose(disposing);
        }
    }
}
