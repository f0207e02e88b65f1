/*
 * Provides the shared base for a collapsible profile section view bound to a section view model.
 * CreateBindings wires the header texts, one icon per section state, the error and warning
 * messages and the expand command, and binds IsExpanded two-way to the view model. Setting
 * IsExpanded raises BeforeExpanded (on expand only) and IsExpandedChanged at once, then on the UI
 * dispatcher toggles the properties container and, in a second dispatch, raises AfterExpanded.
 * After attaching to a window the view waits for its properties list to inflate, records that in
 * IsPropertiesInflated and raises PropertiesInflated.
 */
using System;
using JetBrains.Annotations;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.ViewModels.Kyc.Sections;
using MvvmCross.Platform.Converters;
using Core.Framework.Extension.Threading;
using Common.Domain.Application;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Converters;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using static Mobile.Droid.miriNex.Extensions.BindingSetExtensions;
using static Core.Framework.Extension.Cancellation.PublicCancellationToken;
using static Core.Framework.Extension.Extensions.EventExtensions;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
    public abstract class ProfileSectionViewBase<TView, TViewModel> : BindableView<TView, TViewModel> where TView : BindableView<TView, TViewModel>
        where TViewModel : class, IKycProfileSectionViewModel
    {
        /// <summary>
        /// Starts false, so a first assignment of false returns early and leaves the properties
        /// container as the layout declares it.
        /// </summary>
        private bool _isExpanded;

        public ProfileSectionViewBase(Context context) : base(context, null)
        {
        }

        public ProfileSectionViewBase(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        public bool IsExpanded
        {
            get => _isExpanded;

            [UsedImplicitly]
            set
            {
                // Stops events and dispatches from repeating when the two-way binding writes the
                // same value back.
                if (_isExpanded == value)
                {
                    return;
                }

                if (value)
                {
                    // Raised before the field changes, so handlers still read IsExpanded as false.
                    BeforeExpanded.Raise();
                }

                _isExpanded = value;
                IsExpandedChanged.Raise();

                var uiThreadDispatcher = RootResolver.Instance.Resolve<IUIThreadDispatcher>();

                // The visibility change is queued rather than done inline, and each queued action
                // captures its own value: setting true then false quickly queues Visible then
                // Gone, so the container ends hidden.
                uiThreadDispatcher.ExecuteAsync(() =>
                {
                    var propertiesContainer = FindViewById(Resource.Id.propertiesContainer);

                    // A layout without a properties container still tracks state and raises
                    // events; only the visibility step is skipped.
                    if (propertiesContainer != null)
                    {
                        propertiesContainer.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
                    }

                    if (value)
                    {
                        // Expanded event should be triggered after
                        // collection view has completed layout
                        uiThreadDispatcher.ExecuteAsync(() => { AfterExpanded.Raise(); });
                    }
                });
            }
        }

        /// <summary>
        /// Stays false until the properties list reports inflation, and then copies the list's own
        /// flag.
        /// </summary>
        public bool IsPropertiesInflated { get; private set; }

        protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<TView, TViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindText(SectionNumberTextView, model => model.Number, IntToStringConverter.Instance);
            bindingSet.BindText(TitleTextView, model => model.Title);
            bindingSet.BindText(ErrorMessageTextView, model => model.ErrorMessage);
            bindingSet.BindText(WarningMessageTextView, model => model.WarningMessage);
            // Each state icon is visible only when State equals its SectionState. For example,
            // State Error shows the error icon and the error message and hides the other icons and
            // the warning message.
            bindingSet.BindVisibility(DraftSectionStateView, model => model.State, EqualToVisibleNotEqualToGoneConverter.Instance, SectionState.Draft);
            bindingSet.BindVisibility(CompletedSectionStateView, model => model.State, EqualToVisibleNotEqualToGoneConverter.Instance, SectionState.Completed);
            bindingSet.BindVisibility(ErrorSectionStateView, model => model.State, EqualToVisibleNotEqualToGoneConverter.Instance, SectionState.Error);
            bindingSet.BindVisibility(WarningSectionStateView, model => model.State, EqualToVisibleNotEqualToGoneConverter.Instance, SectionState.Warning);
            bindingSet.BindVisibility(ErrorMessageTextView, model => model.State, EqualToVisibleNotEqualToGoneConverter.Instance, SectionState.Error);
            bindingSet.BindVisibility(WarningMessageTextView, model => model.State, EqualToVisibleNotEqualToGoneConverter.Instance, SectionState.Warning);
            bindingSet.BindClickAndEnability(TitleLayout, model => model.ExpandCommand);
            // The icon layout is optional here, while TitleLayout is bound without a check.
            if (IconLayout != null)
            {
                bindingSet.BindClickAndEnability(IconLayout, model => model.ExpandCommand);
            }
            // Two-way, so a model change made by ExpandCommand runs the setter above, and setting
            // IsExpanded on the view writes back to the model.
            bindingSet.BindProperty(this, view => view.IsExpanded, model => model.IsExpanded, global::MvvmCross.Binding.MvxBindingMode.TwoWay);
        }

        public event EventHandler BeforeExpanded;

        public event EventHandler IsExpandedChanged;

        public event EventHandler AfterExpanded;

        public event EventHandler PropertiesInflated;

        protected override void OnLayoutAttachedToWindow()
        {
            base.OnLayoutAttachedToWindow();

            // The handler removes itself on its first call, so each subscription reports inflation
            // once.
            PropertiesListView.ItemsSourceInflated += OnPropertiesListViewItemsSourceInflated;
        }

        private void OnPropertiesListViewItemsSourceInflated()
        {
            PropertiesListView.ItemsSourceInflated -= OnPropertiesListViewItemsSourceInflated;

            IsPropertiesInflated = PropertiesListView.IsItemsSourceInflated;

            PropertiesInflated.Raise();
        }

        protected abstract int PropertiesListViewId { get; }

        /// <summary>
        /// These lookups call FindViewById on every access and are not cached.
        /// </summary>
        TextView WarningMessageTextView => FindViewById<TextView>(Resource.Id.warningMessageTextView);
        
        TextView ErrorMessageTextView => FindViewById<TextView>(Resource.Id.errorMessageTextView);
        
        View DraftSectionStateView => FindViewById<View>(Resource.Id.draftStateImageView);
        
        View CompletedSectionStateView => FindViewById<View>(Resource.Id.completedStateImageView);
        
        View ErrorSectionStateView => FindViewById<View>(Resource.Id.errorStateImageView);
        
        View WarningSectionStateView => FindViewById<View>(Resource.Id.warningStateImageView);

        TextView SectionNumberTextView => FindViewById<TextView>(Resource.Id.sectionNumberTextView);

        TextView TitleTextView => FindViewById<TextView>(Resource.Id.titleTextView);

        ViewGroup TitleLayout => FindViewById<ViewGroup>(Resource.Id.titleLayout);

        ViewGroup IconLayout => FindViewById<ViewGroup>(Resource.Id.iconLayout);

        /// <summary>
        /// Looks up the list by the id that the subclass supplies.
        /// </summary>
        protected DecoratedRecyclerView PropertiesListView => FindViewById<DecoratedRecyclerView>(PropertiesListViewId);
    }
}
