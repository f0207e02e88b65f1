/*
 * Represents one tab as a bindable constraint view inflated from a layout. It binds to a tab view
 * model's title and, when the view model also provides a badge, to its badge text and visibility.
 * The IsActive flag switches the title and badge between white and light-gray text and toggles the
 * badge's Selected state. ApplyStyles reapplies that look after base styling, and the owner sets
 * IsActive when the selection changes.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using IntExtensions = Mobile.Droid.miriNex.Extensions.IntExtensions;

namespace Mobile.Droid.miriNex.Views.Controls.ViewPager.TabsLine
{
    public sealed class TabItemView : BindableConstraintView<TabItemView, ITabViewModel>
    {
        private bool _isActive;

        public TabItemView(Context context, IAttributeSet attributeSet = null) : base(context, attributeSet)
        {
            // Padding is given in dp and converted to pixels: 10 dp on the sides, 8 dp on the top
            // and bottom.
            this.SetPadding(10.DpToPx(), 8.DpToPx(), 10.DpToPx(), 8.DpToPx());
            this.AddRippleEffect();
        }

        public bool IsActive
        {
            get => _isActive;
            set
            {
                // An equal value returns early, so the first inactive look comes from ApplyStyles
                // rather than from this setter.
                if (_isActive == value)
                {
                    return;
                }

                _isActive = value;
                RefreshState();
            }
        }
        
        /// <summary>
        /// Checked against the current DataContext on every access, so badge styling and badge
        /// bindings follow whichever view model is attached when they run.
        /// </summary>
        private bool IsCountControl => DataContext is ITitleAndBadgeProvider;

        protected override int LayoutId => Resource.Layout.item_view_tab_line_item;

        private void RefreshState()
        {
            if (IsActive)
            {
                SetActiveStyle();
            }
            else
            {
                SetInactiveStyle();
            }
        }

        private void SetInactiveStyle()
        {
            TabTitleLabel?.SetTextColor(Color.LightGray);

            if (IsCountControl)
            {
                // Both labels are looked up with FindViewById on every access and may be null, so
                // each use is guarded.
                if (BadgeLabel != null)
                {
                    BadgeLabel.SetTextColor(Color.LightGray);
                    BadgeLabel.Selected = false;
                }
            }
        }

        private void SetActiveStyle()
        {
            TabTitleLabel?.SetTextColor(Color.White);

            if (IsCountControl)
            {
                if (BadgeLabel != null)
                {
                    BadgeLabel.SetTextColor(Color.White);
                    BadgeLabel.Selected = true;
                }
            }
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<TabItemView, ITabViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            bindingSet.BindText(TabTitleLabel, vm => vm.Title);

            // Badge bindings are created only if the DataContext already implements the badge
            // interface when CreateBindings runs. The casts inside the lambdas depend on that
            // check.
            if (IsCountControl)
            {
                bindingSet
                    .BindText(BadgeLabel, vm => ((ITitleAndBadgeProvider)vm).BadgeText)
                    .BindVisibility(BadgeLabel, vm => ((ITitleAndBadgeProvider)vm).BadgeText, NullToGoneNotNullToVisibleConverter.Instance);
            }
        }

        protected override void ApplyStyles()
        {
            base.ApplyStyles();
            // Reruns the active or inactive styling so the look matches the stored IsActive after
            // base styling has run.
            RefreshState();
        }

        private TextView TabTitleLabel => FindViewById<TextView>(Resource.Id.tab_title_text_view);
        private TextView BadgeLabel => FindViewById<TextView>(Resource.Id.badge_text_view);
    }
}
