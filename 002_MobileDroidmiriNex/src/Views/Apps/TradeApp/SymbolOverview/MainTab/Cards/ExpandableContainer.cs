/*
 * Wraps a child layout in a container that, when the content is taller than the room it has, clips
 * it to a fixed collapsed height with an overlay and a toggle button, and otherwise lets it wrap
 * its full height. The constructor inflates the shell layout and then the layout named by the
 * InnerLayoutId attribute. On attach, the collapsed height is captured once, the button is hooked
 * up and the content is measured. The parent must be a ConstraintLayout, because every height
 * change casts LayoutParameters to its params.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards;

[Register("mirinex.ExpandableContainer")]
public sealed class ExpandableContainer : FrameLayout
{
    /// <summary>
    /// Written into MatchConstraintMaxHeight when the content wraps, replacing the computed cap
    /// used while collapsed.
    /// </summary>
    private const int HeightToAllowConstrainedHeightWork = 0;
    private readonly Lazy<IDeviceMetricsProvider> _deviceMetricsLazy = new(Core.Framework.Extension.Application.Resolver.Instance.Resolve<IDeviceMetricsProvider>());
    /// <summary>
    /// Pixel height the layout params held at first attach; every later collapse restores this
    /// value.
    /// </summary>
    private int _collapsedHeight;
    private bool _defaultHeightInited;
    private bool _expanded;
    private bool _expandingControlsAreVisible;

    public ExpandableContainer(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
    {
        LayoutInflater.From(Context).Inflate(Resource.Layout.expandable_container, this, true);
        var innerViewStub = InitInnerViewStub(context, attributeSet);
        // Attaching to InnerViewWrapper makes the inflated root the wrapper's first child, which
        // is kept as InnerView.
        LayoutInflater.From(Context).Inflate(innerViewStub, InnerViewWrapper, true);
        InnerView = InnerViewWrapper.GetChildAt(0);
    }

    /// <summary>
    /// Call after the inner content changes size; it re-measures, then either shows the controls
    /// collapsed or removes them and wraps the content.
    /// </summary>
    public void OnInnerViewHeightChanged()
    {
        _expandingControlsAreVisible = GetInnerViewMeasuredHeight() > GetMaximumContentHeight();
        RefreshExpandingControlsVisibility();
    }

    private int GetInnerViewMeasuredHeight()
    {
        // Width is capped at the screen width and height is unspecified, so MeasuredHeight is the
        // content's full height whatever the current cap.
        var widthMeasureSpec = MeasureSpec.MakeMeasureSpec(_deviceMetricsLazy.Value.WidthPixels, MeasureSpecMode.AtMost);
        var heightMeasureSpec = MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
        InnerView.Measure(widthMeasureSpec, heightMeasureSpec);

        return InnerView.MeasuredHeight;
    }

    /// <summary>
    /// Room left for content inside the collapsed height after the wrapper's bottom margin, the
    /// button and both button margins. For example, 300 - 8 - 48 - 4 - 4 gives 236. Measure(0, 0)
    /// uses unspecified specs, so the button reports its natural height even before layout. checked
    /// turns an int overflow into an OverflowException.
    /// </summary>
    private int GetMaximumContentHeight()
    {
        ExpandButton.Measure(0, 0);

        return checked(_collapsedHeight - InnerViewWrapper.LayoutParameters.CastTo<ViewGroup.MarginLayoutParams>().BottomMargin -
                       ExpandButton.MeasuredHeight - ExpandButton.LayoutParameters.CastTo<ViewGroup.MarginLayoutParams>().TopMargin -
                       ExpandButton.LayoutParameters.CastTo<ViewGroup.MarginLayoutParams>().BottomMargin);
    }

    protected override void OnAttachedToWindow()
    {
        base.OnAttachedToWindow();
        InitCollapsedHeight();
        // Subscribed on each attach and removed on detach, so a re-attached view keeps only one
        // handler.
        ExpandButton.Click += ToggleExpandedState;
        OnInnerViewHeightChanged();
    }

    private void InitCollapsedHeight()
    {
        // Later attaches return here because SetHeightToWrapContent may have set the height to
        // WrapContent, which would otherwise be captured as the collapsed height.
        if (_defaultHeightInited)
        {
            return;
        }

        _defaultHeightInited = true;
        _collapsedHeight = LayoutParameters.CastTo<ConstraintLayout.LayoutParams>().Height;
        InnerViewWrapper.LayoutParameters.CastTo<ConstraintLayout.LayoutParams>().MatchConstraintMaxHeight = GetMaximumContentHeight();
    }

    protected override void OnDetachedFromWindow()
    {
        ExpandButton.Click -= ToggleExpandedState;
        base.OnDetachedFromWindow();
    }

    private void ToggleExpandedState(object sender, EventArgs e)
    {
        _expanded = !_expanded;
        RefreshExpandedState();
    }

    private void RefreshExpandedState()
    {
        if (_expanded)
        {
            SetHeightToWrapContent();
            InnerViewOverlay.Visibility = false.ToViewState();
            ExpandButton.SetImageResource(Resource.Drawable.ic_fluent_chevron_up_40_filled);
        }
        else
        {
            ExpandButton.SetImageResource(Resource.Drawable.ic_fluent_chevron_down_36_filled);
            InnerViewOverlay.Visibility = true.ToViewState();
            SetHeightToCollapsedHeight();
        }
    }

    /// <summary>
    /// Each time the controls are re-shown the container starts collapsed, so a content change
    /// undoes the user's expansion.
    /// </summary>
    private void InitExpandingControls()
    {
        _expanded = false;
        InnerViewOverlay.Visibility = (!_expanded).ToViewState();
        ExpandButton.Visibility = (!_expanded).ToViewState();
    }

    private void HideExpandingControls()
    {
        SetHeightToWrapContent();
        InnerViewOverlay.Visibility = false.ToViewState();
        ExpandButton.Visibility = false.ToViewState();
    }

    private void SetHeightToWrapContent()
    {
        LayoutParameters.CastTo<ConstraintLayout.LayoutParams>().Height = ConstraintLayout.LayoutParams.WrapContent;
        var innerViewLayoutParams = InnerViewWrapper.LayoutParameters.CastTo<ConstraintLayout.LayoutParams>();
        innerViewLayoutParams.ConstrainedHeight = false;
        innerViewLayoutParams.Height = ConstraintLayout.LayoutParams.WrapContent;
        innerViewLayoutParams.MatchConstraintMaxHeight = HeightToAllowConstrainedHeightWork;
    }

    private void SetHeightToCollapsedHeight()
    {
        LayoutParameters.CastTo<ConstraintLayout.LayoutParams>().Height = _collapsedHeight;
        var innerViewLayoutParams = InnerViewWrapper.LayoutParameters.CastTo<ConstraintLayout.LayoutParams>();
        innerViewLayoutParams.ConstrainedHeight = true;
        // Height 0 means match-constraint in ConstraintLayout, so the wrapper is sized by its
        // constraints and capped by MatchConstraintMaxHeight.
        innerViewLayoutParams.Height = 0;
        innerViewLayoutParams.MatchConstraintMaxHeight = GetMaximumContentHeight();
    }

    private void RefreshExpandingControlsVisibility()
    {
        if (_expandingControlsAreVisible)
        {
            InitExpandingControls();
            RefreshExpandedState();
        }
        else
        {
            HideExpandingControls();
        }
    }

    /// <summary>
    /// Reads the layout id from the InnerLayoutId XML attribute, or 0 if it is absent.
    /// </summary>
    private static int InitInnerViewStub(Context context, IAttributeSet attributeSet)
    {
        using var typedArray = context.ObtainUnsortedStyledAttributes(attributeSet, Resource.Styleable.ExpandableContainer);

        return typedArray.GetResourceId(Resource.Styleable.ExpandableContainer_InnerLayoutId, 0);
    }

    private View InnerViewOverlay => FindViewById<View>(Resource.Id.expandable_container_overlay);
    private ImageButton ExpandButton => FindViewById<ImageButton>(Resource.Id.expandable_container_button);
    private FrameLayout InnerViewWrapper => FindViewById<FrameLayout>(Resource.Id.expandable_container_inner_view_wrapper);
    private View InnerView { get; }
}
