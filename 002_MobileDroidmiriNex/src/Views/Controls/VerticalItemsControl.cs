/*
 * Items controls that stack item views in a vertical LinearLayout, plus a registered non-generic
 * form whose views come from a factory delegate supplied at run time.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public abstract class VerticalItemsControl<TViewModel> : ItemsControl<TViewModel>
    {
        protected VerticalItemsControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override ViewGroup CreateItemsPanel()
        {
            return new LinearLayout (Context)
            {
                Orientation = Orientation.Vertical
            };
        }
    }
    
    [Register("ctrader.VerticalItemsControl")]
    public class VerticalItemsControl : VerticalItemsControl<object>
    {
        /// <summary>
        /// Receives the view model and this control's Context, and returns the view to show.
        /// </summary>
        private Func<object, Context, View> _viewModelToView;

        public VerticalItemsControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Call this before ItemsSource is set. Views are built only when items are added or the
        /// list is reset, and the factory is read each time.
        /// </summary>
        public void SetViewFactory(Func<object, Context, View> viewModelToView)
        {
            _viewModelToView = viewModelToView;
        }

        protected override View CreateViewByViewModel(object viewModel)
        {
            var context = Context;
            // Returns null when no factory has been set or the Context is gone.
            if (_viewModelToView == null || context == null)
            {
                return null;
            }

            return _viewModelToView(viewModel, context);
        }
    }
}
