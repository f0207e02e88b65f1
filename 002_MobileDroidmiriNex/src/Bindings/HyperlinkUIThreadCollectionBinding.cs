/*
 * Renders a collection of hyperlink view models as spannable text in a text view and re-renders it
 * whenever the collection changes. SetValueImpl moves the change subscription from the previous
 * collection to the new one, then formats the text through HyperlinksFormatter.
 * OnCollectionChanged re-formats from the stored collection, and Dispose drops the subscription.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using Android.Runtime;
using Android.Widget;
using Mobile.Droid.miriNex.Views.ProfileManagement;
using Mobile.ViewModels.Controls.Hyperlink;
using Mobile.ViewModels.Instrumentation.Collections;
using MvvmCross.Binding;
using MvvmCross.Binding.Droid.Target;

// ReSharper disable CheckNamespace
namespace Mobile.Droid.miriNex.Bindings
// ReSharper restore CheckNamespace
{
    public class HyperlinkUIThreadCollectionBinding : MvxAndroidTargetBinding<TextView, UIThreadCollection<IHyperlinkViewModel>>
    {
        private UIThreadCollection<IHyperlinkViewModel> _hyperlinkUIThreadCollection;

        public HyperlinkUIThreadCollectionBinding(TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(TextView target, UIThreadCollection<IHyperlinkViewModel> source)
        {
            // A null source keeps the previous collection and its subscription, so the text keeps
            // following the old collection.
            if (source == null)
            {
                return;
            }

            if (_hyperlinkUIThreadCollection != null)
            {
                _hyperlinkUIThreadCollection.CollectionChanged -= OnCollectionChanged;
            }

            _hyperlinkUIThreadCollection = source;
            if (_hyperlinkUIThreadCollection != null)
            {
                _hyperlinkUIThreadCollection.CollectionChanged += OnCollectionChanged;
            }

            SetTextViewValue(target, source);
        }

        private static void SetValueFromList(object target, IEnumerable<IHyperlinkViewModel> source)
        {
            if (source == null)
            {
                return;
            }

            SetTextViewValue(target, source);
        }

        private static void SetTextViewValue(object target, object source)
        {
            // The cast requires the target to be an AppCompatTextView; any other TextView type
            // throws InvalidCastException here.
            var textView = (AndroidX.AppCompat.Widget.AppCompatTextView)target;
            Android.Text.ISpannable message = HyperlinksFormatter.Convert((IEnumerable<IHyperlinkViewModel>) source);
            textView.SetText(message, TextView.BufferType.Spannable);
        }

        /// <summary>
        /// Runs for every kind of change and rebuilds the whole text from the full collection, not
        /// just the changed items.
        /// </summary>
        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            SetValueFromList(Target, _hyperlinkUIThreadCollection);
        }
        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && _hyperlinkUIThreadCollection != null)
            {
                _hyperlinkUIThreadCollection.CollectionChanged -= OnCollectionChanged;
            }
            base.Dispose(isDisposing);
        }

    }
}
