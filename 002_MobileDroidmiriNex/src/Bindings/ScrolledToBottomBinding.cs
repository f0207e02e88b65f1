/*
 * Fires a paging command when a DecoratedRecyclerView reaches its end. A nested RecyclerView
 * scroll listener, added in the constructor and removed in Dispose, forwards each scroll to
 * OnScrolled. OnScrolled checks the direction and position before running the command that
 * SetValueImpl stored.
 */
using AndroidX.RecyclerView.Widget;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using MvvmCross.Binding.Droid.Target;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Runs the bound command when the list is scrolled to its end, e.g. to load the next page.
    /// </summary>
    public class ScrolledToBottomBinding : MvxAndroidTargetBinding<DecoratedRecyclerView, IMobileCommand>
    {
        /// <summary>
        /// Positive direction argument for CanScrollVertically, meaning downwards.
        /// </summary>
        private const int DownDirection = 1;

        private readonly DecoratedRecyclerView _recyclerView;
        private readonly ScrollListener _scrollListener;
        private IMobileCommand _command;

        public ScrolledToBottomBinding(DecoratedRecyclerView recyclerView) : base(recyclerView)
        {
            _recyclerView = recyclerView;
            _scrollListener = new ScrollListener(this);
            _recyclerView.AddOnScrollListener(_scrollListener);
        }

        protected override void SetValueImpl(DecoratedRecyclerView target, IMobileCommand value)
        {
            _command = value;
        }

        private void OnScrolled(RecyclerView recyclerView, int dy)
        {
            // Requiring dy > 0 ignores upward scrolls and the zero-distance calls Android makes
            // after layout. CanScrollVertically(1) turns false once no content lies below. At the
            // end, every further downward scroll event tries the command again, and CanExecute
            // decides whether it runs.
            if (dy > 0 && !recyclerView.CanScrollVertically(DownDirection) && _command != null && _command.CanExecute())
            {
                _command.Execute();
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                _recyclerView.RemoveOnScrollListener(_scrollListener);
            }

            base.Dispose(isDisposing);
        }

        private sealed class ScrollListener : RecyclerView.OnScrollListener
        {
            private readonly ScrolledToBottomBinding _binding;

            public ScrollListener(ScrolledToBottomBinding binding)
            {
                _binding = binding;
            }

            public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
            {
                base.OnScrolled(recyclerView, dx, dy);
                _binding.OnScrolled(recyclerView, dy);
            }
        }
    }
}
