/*
 * Shows the blotter event list in a full-screen fragment. It uses a staggered-grid recycler view,
 * and bindings to the view model drive its items and its loading, error, empty and new-events
 * states. The scroll position survives recreation: OnSaveInstanceState stores the topmost visible
 * item index in the bundle, and OnCreate reads it back. A one-shot handler then scrolls to that
 * index the first time the recycler view inflates its items source. Handlers attached in
 * OnLayoutCreated are detached in OnLayoutDestroy.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.CId;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter;
using System.Linq;

namespace Mobile.Droid.miriNex.Views.Blotter;

public class BlotterAppView : BaseFullScreenFragment<BlotterAppViewModel>
{
    protected override int LayoutId => Resource.Layout.BlotterAppView;

    /// <summary>
    /// Each of these properties calls FindViewById on every access rather than caching a view.
    /// </summary>
    private DecoratedRecyclerView RecyclerView => this.FindViewById<DecoratedRecyclerView>(Resource.Id.RecyclerView);
    private SmallProgressBar ProgressBar => this.FindViewById<SmallProgressBar>(Resource.Id.ProgressBar);
    private DrawableImageAndTextButton NewEventsButton => this.FindViewById<DrawableImageAndTextButton>(Resource.Id.NewEventsButton);
    private AppCompatButton RetryButton => this.FindViewById<AppCompatButton>(Resource.Id.RetryButton);
    private TextView InternalServerErrorTitleTextView => this.FindViewById<TextView>(Resource.Id.InternalServerErrorTitleTextView);
    private TextView InternalServerErrorDescriptionTextView => this.FindViewById<TextView>(Resource.Id.InternalServerErrorDescriptionTextView);
    private TextView NoEventsFoundTextView => this.FindViewById<TextView>(Resource.Id.NoEventsFoundTextView);
    private MvxSwipeRefreshLayout SwipeRefreshLayout => this.FindViewById<MvxSwipeRefreshLayout>(Resource.Id.SwipeRefreshLayout);
    private ConstraintLayout LoadingSpinner => this.FindViewById<ConstraintLayout>(Resource.Id.LoadingSpinner);
    private TextView FooterTextView => this.FindViewById<TextView>(Resource.Id.FooterTextView);

    /// <summary>
    /// Null when the recycler view is missing or its layout manager is not a staggered grid, which
    /// is why callers use the null-conditional operator.
    /// </summary>
    private StaggeredGridLayoutManager LayoutManager => RecyclerView?.GetLayoutManager() as StaggeredGridLayoutManager;

    /// <summary>
    /// Item index restored from the saved bundle, or 0 when there is none. It is applied once,
    /// after the first items-source inflation.
    /// </summary>
    private int _firstVisibleItemPosition;

    protected override void OnLayoutCreated()
    {
        base.OnLayoutCreated();

        // Column count is read from an integer resource, and items stack vertically in that many
        // spans.
        var columnCount = Resources.GetInteger(2131296256);
        RecyclerView.SetLayoutManager(new StaggeredGridLayoutManager(columnCount, StaggeredGridLayoutManager.Vertical));
        RecyclerView.SetItemTemplateSelector(new BlotterItemTemplateSelector());
        // The saved position can only be applied once items exist, so restoring waits for this
        // event.
        RecyclerView.ItemsSourceInflated += OnRecyclerViewItemsSourceInflated;
        NewEventsButton.Click += OnNewEventsButton;
    }

    private void OnNewEventsButton(object sender, System.EventArgs e)
    {
        // Jumps straight to the first item without animation.
        RecyclerView?.ScrollToPosition(0);
    }

    protected override void OnLayoutDestroy()
    {
        base.OnLayoutDestroy();

        NewEventsButton.Click -= OnNewEventsButton;
        RecyclerView.ItemsSourceInflated -= OnRecyclerViewItemsSourceInflated;
    }

    private void OnRecyclerViewItemsSourceInflated()
    {
        // Unsubscribing first makes the restore run only for the first inflation, so later data
        // updates leave the user's scroll position alone.
        RecyclerView.ItemsSourceInflated -= OnRecyclerViewItemsSourceInflated;

        // Offset 0 aligns the restored item's top edge with the top of the list.
        LayoutManager?.ScrollToPositionWithOffset(_firstVisibleItemPosition, offset: 0);
    }

    public override void OnCreate(Bundle savedInstanceState)
    {
        base.OnCreate(savedInstanceState);

        // Falls back to 0 when the bundle is null on first creation; Bundle.GetInt also returns 0
        // for a missing key.
        _firstVisibleItemPosition = savedInstanceState?.GetInt(key: "_firstVisibleItemPosition") ?? 0;
    }

    public override void OnSaveInstanceState(Bundle outState)
    {
        // A staggered grid reports one position per span, and passing null lets the manager
        // allocate the array. A span with no fully visible item reports -1.
        var firstVisibleItemPositions = LayoutManager?.FindFirstCompletelyVisibleItemPositions(null);

        // When no span has a fully visible item, for example when one tall item fills the screen,
        // the last visible positions are used instead.
        if (firstVisibleItemPositions == null || firstVisibleItemPositions.All(i => i == -1))
        {
            firstVisibleItemPositions = LayoutManager?.FindLastVisibleItemPositions(null);
        }

        if (firstVisibleItemPositions != null && firstVisibleItemPositions.Any() && outState != null)
        {
            // Min keeps the topmost of the per-span positions; for example, spans reporting [4, 3]
            // save 3.
            outState.PutInt("_firstVisibleItemPosition", firstVisibleItemPositions.Min());
        }

        base.OnSaveInstanceState(outState);
    }

    protected override void Localize(View view)
    {
        base.Localize(view);

        InternalServerErrorTitleTextView.Text = MobileStrings.Error_WithExclamationPoint;
        RetryButton.Text = MobileStrings.Retry;
        NewEventsButton.Text = MobileStrings.NewEvents;
        NoEventsFoundTextView.Text = MobileStrings.BlotterAppView_NoEventsFound;
        FooterTextView.Text = MobileStrings.LoadingMoreEvents;
    }

    protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<BlotterAppViewModel>, BlotterAppViewModel> bindingSet)
    {
        base.CreateBindings(view, bindingSet);

        // The three error views are visible only while ErrorMessage is non-null, through the
        // null-to-gone converter.
        bindingSet.BindText(InternalServerErrorDescriptionTextView, vm => vm.ErrorViewModel.ErrorMessage)
            .BindVisibility(ProgressBar, vm => vm.LoadingStatusViewModel.IsLoading);

        bindingSet.BindVisibility(NewEventsButton, vm => vm.HasNewEventsViewModel.Value)
            .BindClickAndEnability(NewEventsButton, vm => vm.ShowNewEventsCommand)
            .BindItemsSource(RecyclerView, vm => vm.Items)
            .BindProperty(RecyclerView, v => v.LastBoundItemPosition, vm => vm.LastShownItemIndex, MvxBindingMode.OneWayToSource)
            .BindVisibility(RecyclerView, vm => vm.AreItemsVisible)
            .BindVisibility(RetryButton, vm => vm.ErrorViewModel.ErrorMessage, NullToGoneNotNullToVisibleConverter.Instance)
            .BindClickAndEnability(RetryButton, vm => vm.RetryCommand)
            .BindVisibility(InternalServerErrorDescriptionTextView, vm => vm.ErrorViewModel.ErrorMessage, NullToGoneNotNullToVisibleConverter.Instance)
            .BindVisibility(InternalServerErrorTitleTextView, vm => vm.ErrorViewModel.ErrorMessage, NullToGoneNotNullToVisibleConverter.Instance)
            .BindVisibility(NoEventsFoundTextView, vm => vm.IsNoEventsFoundTextVisible);

        // Pull-to-refresh runs the same ShowNewEventsCommand as the new-events button, and
        // IsRefreshing drives the refresh indicator.
        bindingSet.BindProperty(SwipeRefreshLayout, v => v.RefreshCommand, vm => vm.ShowNewEventsCommand)
            .BindProperty(SwipeRefreshLayout, v => v.Refreshing, vm => vm.IsRefreshing);

        bindingSet.BindVisibility(LoadingSpinner, vm => vm.LoadingMoreViewModel.IsVisible);
    }
}
