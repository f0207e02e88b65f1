/*
 * Lays out ItemsControl children in one horizontal row by supplying a horizontal LinearLayout as
 * the items panel. The non-generic version takes its item views from a factory set through
 * SetViewFactory.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// Represents list of items arranged in row(horizontally)
    /// </summary>
    /// <typeparam name="TViewModel">View model type</typeparam>
    public abstract class HorizontalItemsControl<TViewModel> : ItemsControl<TViewModel>
    {
        protected HorizontalItemsControl(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// This panel holds the item views.
        /// </summary>
        protected override ViewGroup CreateItemsPanel()
        {
            return new LinearLayout(Context) { Orientation = Orientation.Horizontal };
        }
    }

    [Register("mirinex.HorizontalItemsControl")]
    public class HorizontalItemsControl : HorizontalItemsControl<object>
    {
        private Func<object, Context, View> _viewModelToView;

        public HorizontalItemsControl(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// The factory can be replaced at any time, and replacing it affects only views created
        /// after that.
        /// </summary>
        public void SetViewFactory(Func<object, Context, View> viewModelToView)
        {
            _viewModelToView = viewModelToView;
        }

        /// <inheritdoc />
        protected override View CreateViewByViewModel(object viewModel)
        {
            var context = Context;
            // Without a factory or a Context, no view is produced for the view model and null is
            // returned.
            if (_viewModelToView == null || context == null)
                return null;

            return _viewModelToView(viewModel, context);
        }
    }
}
