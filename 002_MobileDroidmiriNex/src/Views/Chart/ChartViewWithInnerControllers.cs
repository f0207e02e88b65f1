/*
 * Ties the lifetime of a view's inner controllers to its data context. The view subscribes to data
 * context changes before inflation. On each change it disposes the current controllers and asks
 * the subclass to create new ones for the new context. A context already present when inflation
 * finishes is handled the same way. Detaching from the window disposes the controllers as well.
 */
using Android.Content;
using Android.Util;
using Mobile.Droid.miriNex.Views.Controls;
using System;
using System.Threading.Tasks;

namespace Mobile.Droid.miriNex.Views.Chart
{
    public abstract class ChartViewWithInnerControllers<TView, TViewModel> : BindableView<TView, TViewModel>
        where TView : BindableView<TView, TViewModel>
        where TViewModel : class
    {
        protected ChartViewWithInnerControllers(Context context) : base(context, null) { }
        protected ChartViewWithInnerControllers(Context context, IAttributeSet attributeSet) : base(context, attributeSet) { }


        public override global::Mobile.Droid.Infrastructure.Views.InflatePriority InflatePriority => global::Mobile.Droid.Infrastructure.Views.InflatePriority.High;

        #region Methods
        protected abstract Task CreateControllersIfPossible(TViewModel newViewModel);
        protected abstract void DisposeControllersIfNeeded();
        #endregion

        protected override bool HasHideKeyboardOnTouchIfNotFocusedBehavior => false;

        protected override void OnBeforeInflate()
        {
            BindingContext.DataContextChanged += OnDataContextChanged;
        }

        protected override void OnAfterInflate()
        {
            // A data context set before the layout inflated (the chart's panels are given theirs as they are made) gets its
            // controllers once the views they drive exist.
            if (DataContext != null)
            {
                OnDataContextChanged(this, EventArgs.Empty);
            }
        }

        private void OnDataContextChanged(object sender, EventArgs e)
        {
            DisposeControllersIfNeeded();
            // The task returned here is not awaited.
            CreateControllersIfPossible(DataContext);
        }
        protected override void OnLayoutDetachedFromWindow()
        {
            // Controllers are disposed before the base detach logic runs.
            DisposeControllersIfNeeded();
            base.OnLayoutDetachedFromWindow();
        }
    }
}
